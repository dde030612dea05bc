/*
 * Maps a task as the API returns it: status, creator and assignees, priority, custom fields,
 * attachments, and the list, folder, space and project that hold it. Nested entities are read into
 * their own model types, and any missing object or array stays null.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.Attachments;
using IxneLio.ClickUp.Models.Entities.CustomFields;
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Lists;
using IxneLio.ClickUp.Models.Entities.Priorities;
using IxneLio.ClickUp.Models.Entities.Projects;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.ClickUp.Models.Entities.Status;
using IxneLio.ClickUp.Models.Entities.Users;

namespace IxneLio.ClickUp.Models.Entities.Tasks;

public class ClickUpTask
{
    [JsonProperty("id")]
    public ClickUpTaskId? Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("description")]
    public string? Description { get; set; }

    [JsonProperty("status")]
    public ClickUpStatus? Status { get; set; }

    /// <summary>
    /// Unix time in milliseconds, sent as text. Parse it before comparing or sorting.
    /// </summary>
    [JsonProperty("date_created")]
    public string? DateCreated { get; set; }

    [JsonProperty("date_updated")]
    public string? DateUpdated { get; set; }

    /// <summary>
    /// A missing archived field reads as false.
    /// </summary>
    [JsonProperty("archived")]
    public bool Archived { get; set; }

    [JsonProperty("creator")]
    public ClickUpUser? Creator { get; set; }

    [JsonProperty("assignees")]
    public List<ClickUpUser>? Assignees { get; set; }

    [JsonProperty("priority")]
    public ClickUpPriority? Priority { get; set; }

    /// <summary>
    /// Also Unix milliseconds as text; it is null when the task has no due date.
    /// </summary>
    [JsonProperty("due_date")]
    public string? DueDate { get; set; }

    [JsonProperty("custom_fields")]
    public List<ClickUpCustomField>? CustomFields { get; set; }

    /// <summary>
    /// Only a short form of the list: id, name and access.
    /// </summary>
    [JsonProperty("list")]
    public ClickUpListShort? List { get; set; }

    [JsonProperty("project")]
    public ClickUpProject? Project { get; set; }

    [JsonProperty("folder")]
    public ClickUpFolder? Folder { get; set; }

    /// <summary>
    /// Usually just the space id.
    /// </summary>
    [JsonProperty("space")]
    public ClickUpSpaceShort? Space { get; set; }

    [JsonProperty("url")]
    public string? Url { get; set; }

    [JsonProperty("attachments")]
    public List<ClickUpAttachment>? Attachments { get; set; }
}
