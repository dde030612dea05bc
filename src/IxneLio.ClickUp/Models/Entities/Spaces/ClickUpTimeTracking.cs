/*
 * Holds a space's time-tracking settings: three on/off flags, plus DefaultToBillable, which
 * arrives as an integer rather than a boolean.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.Spaces;

public class ClickUpTimeTracking
{
    [JsonProperty("enabled")]
    public bool Enabled { get; set; }

    [JsonProperty("harvest")]
    public bool Harvest { get; set; }
    
    [JsonProperty("rollup")]
    public bool Rollup { get; set; }

    [JsonProperty("default_to_billable")]
    public int DefaultToBillable { get; set; }
}
