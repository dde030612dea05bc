/*
 * Wraps a team id string as a typed id, read and written through TypedIdValueBaseConverter.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities;

[JsonConverter(typeof(TypedIdValueBaseConverter<string>))]
public class ClickUpTeamId : TypedIdValueBase<string>
{
    public ClickUpTeamId(string value) : base(value)
    {
    }
}
