/*
 * Gives space ids their own type over a string value, converted via TypedIdValueBaseConverter.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities.Spaces;

[JsonConverter(typeof(TypedIdValueBaseConverter<string>))]
public class ClickUpSpaceId : TypedIdValueBase<string>
{
    public ClickUpSpaceId(string value) : base(value) { }
}
