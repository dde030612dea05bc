/*
 * Body for creating a task. Null members are skipped when serialized, so only the fields that are
 * set reach the API.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.CustomFields;

namespace IxneLio.ClickUp.Models.Requests;

[JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
public class CreateTask
{
    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("description")]
    public string? Description { get; set; }

    /// <summary>
    /// Numeric user ids, matching ClickUpUser.Id.
    /// </summary>
    [JsonProperty("assignees")]
    public List<long>? Assignees { get; set; }

    [JsonProperty("status")]
    public string? Status { get; set; }

    /// <summary>
    /// 1 is urgent, 2 high, 3 normal and 4 low.
    /// </summary>
    [JsonProperty("priority")]
    public int? Priority { get; set; }

    /// <summary>
    /// Unix time in milliseconds.
    /// </summary>
    [JsonProperty("due_date")]
    public long? DueDate { get; set; }

    [JsonProperty("notify_all")]
    public bool? NotifyAll { get; set; }

    [JsonProperty("custom_fields")]
    public List<ClickUpCustomFieldShort>? CustomFields { get; set; }
}
