/*
 * Describes a custom field definition as ClickUp returns it: a typed id, its type name and type
 * configuration, a creation date kept as a string, and visibility and required flags.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.CustomFields;

public class ClickUpCustomField
{
    [JsonProperty("id")]
    public ClickUpCustomFieldId? Id { get; set; }
    
    [JsonProperty("name")]
    public string? Name { get; set; }
    
    [JsonProperty("type")]
    public string? Type { get; set; }
    
    [JsonProperty("type_config")]
    public ClickUpTypeConfig? TypeConfig { get; set; }
    
    [JsonProperty("date_created")]
    public string? DateCreated { get; set; }
    
    [JsonProperty("hide_from_guests")]
    public bool HideFromGuests { get; set; }
    
    [JsonProperty("required")]
    public bool Required { get; set; }
}
