/*
 * A user as embedded in tasks and comments. The id is a number, unlike the string ids of spaces
 * and tasks, and reads as 0 when absent.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.Users;

public class ClickUpUser
{
    [JsonProperty("id")]
    public long Id { get; set; }

    [JsonProperty("username")]
    public string? Username { get; set; }

    [JsonProperty("email")]
    public string? Email { get; set; }

    [JsonProperty("color")]
    public string? Color { get; set; }

    [JsonProperty("initials")]
    public string? Initials { get; set; }

    [JsonProperty("profilePicture")]
    public string? ProfilePicture { get; set; }
}
