/*
 * Holds a space's Zoom setting, a single enabled flag.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.Spaces;

public class ClickUpZoom
{
    [JsonProperty("enabled")]
    public bool Enabled { get; set; }
}
