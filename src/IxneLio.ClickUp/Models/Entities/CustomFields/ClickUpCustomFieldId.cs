/*
 * Gives custom field ids their own type over a string value, with JSON conversion handled by
 * TypedIdValueBaseConverter.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities.CustomFields;

[JsonConverter(typeof(TypedIdValueBaseConverter<string>))]
public class ClickUpCustomFieldId : TypedIdValueBase<string>
{
    public ClickUpCustomFieldId(string value) : base(value)
    {
    }
}
