// Stand-in for .NET MAUI hosting (Microsoft.Maui.Hosting, Microsoft.Maui.Controls.Hosting): the builder is a service
// collection with logging; Build gives the services, which Shell and DataTemplate then make pages from.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui.Hosting
{
    public sealed class MauiApp
    {
        MauiApp(IServiceProvider services) => Services = services;

        public IServiceProvider Services { get; }

        public static MauiAppBuilder CreateBuilder() => new();

        internal static MauiApp Create(IServiceProvider services)
        {
            StandIn.Services = services;
            return new MauiApp(services);
        }
    }

    public sealed class MauiAppBuilder
    {
        internal MauiAppBuilder()
        {
            Services.AddLogging();
            Logging = new LoggingBuilder(Services);
        }

        public IServiceCollection Services { get; } = new ServiceCollection();

        public ILoggingBuilder Logging { get; }

        public MauiApp Build() => MauiApp.Create(Services.BuildServiceProvider());

        sealed class LoggingBuilder(IServiceCollection services) : ILoggingBuilder
        {
            public IServiceCollection Services { get; } = services;
        }
    }
}

namespace Microsoft.Maui.Controls.Hosting
{
    public static class AppHostBuilderExtensions
    {
        /// <summary>Registers the app; a host gets it as <see cref="Application"/> (or TApp) from the services.</summary>
        public static MauiAppBuilder UseMauiApp<TApp>(this MauiAppBuilder builder) where TApp : Application
        {
            builder.Services.TryAddSingleton<TApp>();
            builder.Services.TryAddSingleton<Application>(services => services.GetRequiredService<TApp>());
            return builder;
        }
    }
}
