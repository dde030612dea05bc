/*
 * Body for changing a task. Null members are omitted from the JSON, so a null here leaves that
 * field untouched and cannot clear it.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Requests;

[JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
public class UpdateTask
{
    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("description")]
    public string? Description { get; set; }

    /// <summary>
    /// The status name, not a status object.
    /// </summary>
    [JsonProperty("status")]
    public string? Status { get; set; }

    [JsonProperty("priority")]
    public int? Priority { get; set; }

    [JsonProperty("due_date")]
    public long? DueDate { get; set; }

    [JsonProperty("archived")]
    public bool? Archived { get; set; }
}
