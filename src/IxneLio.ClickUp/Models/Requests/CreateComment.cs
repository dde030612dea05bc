/*
 * Body for adding a comment: plain text or rich parts, plus an optional assignee and notify flag.
 * Null members are left out of the JSON.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.Comments;

namespace IxneLio.ClickUp.Models.Requests;

[JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
public class CreateComment
{
    [JsonProperty("comment_text")]
    public string? CommentText { get; set; }

    [JsonProperty("comment")]
    public List<CommentPart>? Comment { get; set; }

    [JsonProperty("assignee")]
    public long? Assignee { get; set; }

    [JsonProperty("notify_all")]
    public bool? NotifyAll { get; set; }
}
