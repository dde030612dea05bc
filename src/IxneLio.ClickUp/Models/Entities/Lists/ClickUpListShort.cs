/*
 * Compact list form with only the id, name and access flag.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.Lists;

public class ClickUpListShort
{
    [JsonProperty("id")]
    public ClickUpListId? Id { get; set; }
    
    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("access")]
    public bool Access { get; set; }
}
