/*
 * Wrappers for list responses, where the API nests the array under a named key. Each list starts
 * empty, so a response that lacks the key still gives an empty list rather than null.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.Comments;
using IxneLio.ClickUp.Models.Entities.Folders;
using IxneLio.ClickUp.Models.Entities.Lists;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.ClickUp.Models.Entities.Tasks;

namespace IxneLio.ClickUp.Models.Responses;

public class GetClickUpSpaces
{
    [JsonProperty("spaces")]
    public List<ClickUpSpace> Spaces { get; set; } = [];
}

public class GetClickUpFolders
{
    [JsonProperty("folders")]
    public List<ClickUpFolder> Folders { get; set; } = [];
}

public class GetClickUpLists
{
    [JsonProperty("lists")]
    public List<ClickUpList> Lists { get; set; } = [];
}

public class GetClickUpTasks
{
    [JsonProperty("tasks")]
    public List<ClickUpTask> Tasks { get; set; } = [];
}

public class GetClickUpComments
{
    [JsonProperty("comments")]
    public List<ClickUpComment> Comments { get; set; } = [];
}
