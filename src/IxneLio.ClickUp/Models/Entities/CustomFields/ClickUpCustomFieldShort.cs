/*
 * Pairs a custom field id with its value, which may have any JSON shape.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.CustomFields;

public class ClickUpCustomFieldShort
{
    [JsonProperty("id")]
    public ClickUpCustomFieldId? Id { get; set; }
    
    [JsonProperty("value")]
    public object? Value { get; set; }
}
