/*
 * Fills ClickUpOptions by binding the Clickup configuration section, then always replacing the
 * token with the top-level ClickUpApiToken key, or an empty string if that key is absent; the
 * options name is ignored.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;

namespace IxneLio.ClickUp;

public sealed class ClickUpConfigureOptions : IConfigureNamedOptions<ClickUpOptions>
{
    private readonly IConfiguration _config;

    public ClickUpConfigureOptions(IConfiguration config)
    {
        _config = config;
    }

    public void Configure(string? name, ClickUpOptions options)
    {
        _config
            .GetSection("Clickup")
            .Bind(options);

        options.APIToken = _config["ClickUpApiToken"] ?? string.Empty;
    }

    public void Configure(ClickUpOptions options)
    {
        Configure(Options.DefaultName, options);
    }
}
