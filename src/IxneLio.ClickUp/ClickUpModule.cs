/*
 * Registers the options setup and a typed HTTP client for IClickUpClient, so the client's
 * constructor receives IOptions<ClickUpOptions> filled by ClickUpConfigureOptions.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using IxneLio.Core.Client.Extensions;
using IxneLio.Core.Modularity;

namespace IxneLio.ClickUp;

public sealed class ClickUpModule : IIxneLioModule
{
    public void ConfigureServices(ModuleConfigurationContext context)
    {
        context.Services.AddSingleton<IConfigureOptions<ClickUpOptions>, ClickUpConfigureOptions>();
        context.Services.AddTypedHttpClient<IClickUpClient, ClickUpClient>();
    }
}
