/*
 * Gives list ids their own type over a string value, converted through TypedIdValueBaseConverter
 * for JSON.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities.Lists;

[JsonConverter(typeof(TypedIdValueBaseConverter<string>))]
public class ClickUpListId : TypedIdValueBase<string>
{
    public ClickUpListId(string value) : base(value)
    {
    }
}
