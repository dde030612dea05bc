/*
 * Gives project ids their own type over a string value, converted via TypedIdValueBaseConverter.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities.Projects;

[JsonConverter(typeof(TypedIdValueBaseConverter<string>))]
public class ClickUpProjectId : TypedIdValueBase<string>
{
    public ClickUpProjectId(string value) : base(value)
    {
    }
}
