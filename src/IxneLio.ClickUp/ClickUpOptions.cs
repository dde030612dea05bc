/*
 * Settings for the client: caching options passed to the base class, and the raw API token.
 */
using IxneLio.Core.Client;

namespace IxneLio.ClickUp;

public sealed class ClickUpOptions
{
    public CachingOptions? CachingOptions { get; set; }
    public string APIToken { get; set; } = string.Empty;
}
