/*
 * Gives priority ids their own type over a string value, converted through
 * TypedIdValueBaseConverter.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities.Priorities;

[JsonConverter(typeof(TypedIdValueBaseConverter<string>))]
public class ClickUpPriorityId : TypedIdValueBase<string>
{
    public ClickUpPriorityId(string value) : base(value)
    {
    }
}
