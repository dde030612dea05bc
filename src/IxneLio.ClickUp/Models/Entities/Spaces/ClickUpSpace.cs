/*
 * Maps a space as the API returns it: privacy, workflow statuses, the multiple-assignee switch,
 * and feature settings for time tracking and Zoom. Booleans missing from the JSON read as false,
 * while missing objects and lists stay null.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.Status;

namespace IxneLio.ClickUp.Models.Entities.Spaces;

public class ClickUpSpace
{
    [JsonProperty("id")]
    public ClickUpSpaceId? Id { get; set; }

    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("private")]
    public bool Private { get; set; }

    [JsonProperty("statuses")]
    public List<ClickUpStatus>? Statuses { get; set; }

    [JsonProperty("multiple_assignees")]
    public bool MultipleAssignees { get; set; }

    [JsonProperty("features")]
    public ClickUpSpaceFeatures? Features { get; set; }
}

public class ClickUpSpaceFeatures
{
    [JsonProperty("time_tracking")]
    public ClickUpTimeTracking? TimeTracking { get; set; }

    [JsonProperty("zoom")]
    public ClickUpZoom? Zoom { get; set; }
}
