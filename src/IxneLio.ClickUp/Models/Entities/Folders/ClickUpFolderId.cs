/*
 * Gives folder ids their own type over a string value, converted to and from JSON by
 * TypedIdValueBaseConverter.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities.Folders;

[JsonConverter(typeof(TypedIdValueBaseConverter<string>))]
public class ClickUpFolderId : TypedIdValueBase<string>
{
    public ClickUpFolderId(string value) : base(value)
    {
    }
}
