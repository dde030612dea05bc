/*
 * Type settings of a custom field. Default, placeholder and options stay untyped objects, so
 * Newtonsoft keeps whatever JSON arrives.
 */
using Newtonsoft.Json;

namespace IxneLio.ClickUp.Models.Entities.CustomFields;

public class ClickUpTypeConfig
{
    [JsonProperty("default")]
    public object? Default { get; set; }

    [JsonProperty("placeholder")]
    public object? Placeholder { get; set; }

    [JsonProperty("options")]
    public object? Options { get; set; }
}
