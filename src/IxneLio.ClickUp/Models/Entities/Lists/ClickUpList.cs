/*
 * Maps a list as ClickUp returns it: a typed id, name, order, task count, the folder and space it
 * sits in, an archived flag, a permission level and its statuses. Status, priority, assignee,
 * dates and status overrides are typed object, so their raw JSON shape is passed through
 * untouched.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.ClickUp.Models.Entities.Status;

namespace IxneLio.ClickUp.Models.Entities.Lists;

public class ClickUpList
{
    [JsonProperty("id")]
    public ClickUpListId? Id { get; set; }
    
    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("orderindex")] 
    public int? Orderindex { get; set; }

    /// <summary>
    /// Kept as object because its JSON shape is not modelled here.
    /// </summary>
    [JsonProperty("status")]
    public object? Status { get; set; }
    
    [JsonProperty("priority")]
    public object? Priority { get; set; }

    [JsonProperty("assignee")]
    public object? Assignee { get; set; }

    [JsonProperty("task_count")]
    public int TaskCount { get; set; }

    [JsonProperty("due_date")]
    public object? DueDate { get; set; }
    
    [JsonProperty("start_date")]
    public object? StartDate { get; set; }
    
    [JsonProperty("folder")]
    public ClickUpFolder? Folder { get; set; }

    [JsonProperty("space")]
    public ClickUpListSpace? Space { get; set; }
    
    [JsonProperty("archived")]
    public bool Archived { get; set; }

    [JsonProperty("override_statuses")]
    public object? OverrideStatuses { get; set; }

    [JsonProperty("permission_level")]
    public string? PermissionLevel { get; set; }
    
    [JsonProperty("statuses")]
    public List<ClickUpStatus>? Statuses { get; set; }
}
