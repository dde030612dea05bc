// Stand-in for IxneLio.Core (not served by any registry): the builder and the module contract.
using IxneLio.Core.Caching;
using IxneLio.Core.Modularity;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace IxneLio.Core
{
    public class IxneLioBuilder
    {
        public IServiceCollection Services { get; }

        public IxneLioBuilder(IServiceCollection services)
        {
            Services = services;
            services.TryAddSingleton<ICachingService, InMemoryCachingService>();
        }

        public IxneLioBuilder AddModule(IIxneLioModule module)
        {
            module.ConfigureServices(new ModuleConfigurationContext(Services));
            return this;
        }
    }
}

namespace IxneLio.Core.Modularity
{
    public interface IIxneLioModule
    {
        void ConfigureServices(ModuleConfigurationContext context);
    }

    public class ModuleConfigurationContext(IServiceCollection services)
    {
        public IServiceCollection Services { get; } = services;
    }
}

namespace IxneLio.Core.Client.Extensions
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddTypedHttpClient<TClient, TImplementation>(this IServiceCollection services)
            where TClient : class
            where TImplementation : class, TClient
        {
            services.AddHttpClient<TClient, TImplementation>();
            return services;
        }
    }
}
