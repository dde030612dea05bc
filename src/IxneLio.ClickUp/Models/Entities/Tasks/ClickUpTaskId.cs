/*
 * Wraps a task id string as a typed id, read and written through TypedIdValueBaseConverter.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities.Tasks;

[JsonConverter(typeof(TypedIdValueBaseConverter<string>))]
public class ClickUpTaskId : TypedIdValueBase<string>
{
    public ClickUpTaskId(string value) : base(value)
    {
    }
}
