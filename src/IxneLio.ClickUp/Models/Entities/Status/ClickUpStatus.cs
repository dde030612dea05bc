/*
 * One workflow status: its name, colour, position among the space's statuses and its type, such as
 * open, custom or closed.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.Status;

public class ClickUpStatus
{
    [JsonProperty("status")]
    public string? Status { get; set; }

    [JsonProperty("color")]
    public string? Color { get; set; }

    [JsonProperty("orderindex")]
    public int? Orderindex { get; set; }

    [JsonProperty("type")]
    public string? Type { get; set; }
}
