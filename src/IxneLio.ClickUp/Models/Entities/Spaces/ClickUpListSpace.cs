/*
 * Short reference to a list's space: its id, its name and whether access is granted.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.Spaces;

public class ClickUpListSpace
{
    [JsonProperty("id")]
    public ClickUpSpaceId? Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("access")]
    public bool Access { get; set; }
}
