/*
 * Maps a priority as ClickUp returns it: a typed id, with the colour, order index and label all
 * kept as strings.
 */
using Newtonsoft.Json;
using IxneLio.Core.Domain;
using IxneLio.Core.Serialization.NewtonsoftJson;

namespace IxneLio.ClickUp.Models.Entities.Priorities;


public class ClickUpPriority {
    [JsonProperty("id")]
    public ClickUpPriorityId? Id { get; set; }
    
    [JsonProperty("color")]
    public string? Color { get; set; }
    
    [JsonProperty("orderindex")]
    public string? Orderindex { get; set; }
    
    [JsonProperty("priority")]
    public string? Priority { get; set; }
}
