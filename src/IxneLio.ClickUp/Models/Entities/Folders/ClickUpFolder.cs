/*
 * Maps a folder as ClickUp returns it, with a typed id, a name and its hidden and access flags, as
 * listed per space by IClickUpFolderService.
 */
using Newtonsoft.Json;
using IxneLio.ClickUp.Models.Entities.Spaces;
using IxneLio.ClickUp.Models.Entities.Users;

namespace IxneLio.ClickUp.Models.Entities.Folders;

public class ClickUpFolder
{
    [JsonProperty("id")]
    public ClickUpFolderId? Id { get; set; }
    
    [JsonProperty("name")]
    public string? Name { get; set; }

    [JsonProperty("hidden")]
    public bool Hidden { get; set; }
    
    [JsonProperty("access")]
    public bool Access { get; set; }
}
