/*
 * Reference to a space that carries only its typed id.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.Spaces;

public class ClickUpSpaceShort
{
    [JsonProperty("id")]
    public ClickUpSpaceId? Id { get; set; }
}
