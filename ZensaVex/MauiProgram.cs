using Connect.Comms;
using Connect.Comms.Interfaces;
using Connect.Library;
using Connect.Library.Logging;
using Connect.Repositories;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;
using Serilog;
using Serilog.Core;
using ZensaVex.CommandClasses;
using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.Views;

namespace ZensaVex;

public static class MauiProgram
{
    public static MauiApp CreateMauiApp()
    {
        var builder = MauiApp.CreateBuilder();
        builder.UseMauiApp<App>();

        // Logging: Serilog into the in-memory sink that LogView shows, its level switched by the settings.
        var levelSwitch = new LoggingLevelSwitch();
        // dispose: true ties the Serilog logger's lifetime to the logging provider, so it is
        // disposed with the app's logging.
        builder.Logging.AddSerilog(new LoggerConfiguration()
            .MinimumLevel.ControlledBy(levelSwitch)
            .WriteTo.Sink(new InMemoryLogSink())
            .CreateLogger(), dispose: true);

        var services = builder.Services;
        // The same switch object is registered, so changing its level at run time changes what the
        // logger above writes.
        services.AddSingleton(levelSwitch);

        #region Comms and repositories

        services.AddSingleton<IDeviceRestClient, DeviceRestClient>();
        services.AddSingleton<ITCPCommander, TCPCommander>();
        services.AddSingleton<IRegistration, Registration>();
        services.AddSingleton<IFirmwareHandler, FirmwareHandler>();
        services.AddSingleton<IARP, ARP>();
        services.AddSingleton<IConnectionManager, ConnectionManager>();

        services.AddSingleton<IDeviceRepository, DeviceRepository>();
        services.AddSingleton<ISiteRepository, SiteRepository>();
        // The Lazy lets a service depend on the site repository without resolving it when that
        // service is built. It resolves the same singleton.
        services.AddSingleton(sp => new Lazy<ISiteRepository>(sp.GetRequiredService<ISiteRepository>));
        services.AddSingleton<ISettingsRepository, SettingsRepository>();
        services.AddSingleton<IFirmwareRepository, FirmwareRepository>();
        services.AddSingleton<ILoginDataRepository, LoginDataRepository>();

        #endregion

        #region Command classes: one for each page that shows it

        // Transient: each page resolution gets its own command object. Its state does not outlive
        // the page instance.
        services.AddTransient<ICertificateViewModelCommands, CertificateViewModelCommands>();
        services.AddTransient<IDeviceListViewModelCommands, DeviceListViewModelCommands>();
        services.AddTransient<IDeviceStatusViewModelCommands, DeviceStatusViewModelCommands>();
        // Also registered as the concrete type because DeviceDetailView asks for the class. This
        // gives a different instance from the interface registration.
        services.AddTransient<DeviceViewModelCommands>();
        services.AddTransient<IDeviceViewModelCommands, DeviceViewModelCommands>();
        services.AddTransient<IDiagnosticsViewModelCommands, DiagnosticsViewModelCommands>();
        services.AddTransient<IDiscoverViewModelCommands, DiscoverViewModelCommands>();
        services.AddTransient<IEventsViewModelCommands, EventsViewModelCommands>();
        services.AddTransient<IFirmwareViewModelCommands, FirmwareViewModelCommands>();
        services.AddTransient<IHostedConfigViewModelCommands, HostedConfigViewModelCommands>();
        services.AddTransient<IInputsViewModelCommands, InputsViewModelCommands>();
        services.AddTransient<IInspectionViewModelCommands, InspectionViewModelCommands>();
        services.AddTransient<ILoginViewModelCommands, LoginViewModelCommands>();
        services.AddTransient<ILogoutViewModelCommands, LogoutViewModelCommands>();
        services.AddTransient<ILogViewModelCommands, LogViewModelCommands>();
        services.AddTransient<INetworkInfoViewModelCommands, NetworkInfoViewModelCommands>();
        services.AddTransient<INetworkNodesViewModelCommands, NetworkNodesViewModelCommands>();
        services.AddTransient<IReaderViewModelCommands, ReaderViewModelCommands>();
        services.AddTransient<ISettingsViewModelCommands, SettingsViewModelCommands>();
        services.AddTransient<IWiegandViewModelCommands, WiegandViewModelCommands>();

        #endregion

        #region Pages: AppShell's items and routes

        services.AddTransient<AboutView>();
        services.AddTransient<BulkOutboundView>();
        services.AddTransient<CertificateView>();
        services.AddTransient<DeviceDetailView>();
        services.AddTransient<DeviceListView>();
        services.AddTransient<DeviceStatusView>();
        services.AddTransient<DiagnosticsView>();
        services.AddTransient<DiscoverView>();
        services.AddTransient<EditVLANView>();
        services.AddTransient<EventsView>();
        services.AddTransient<FirmwareView>();
        services.AddTransient<HostedConfigView>();
        services.AddTransient<InputsView>();
        services.AddTransient<InspectionView>();
        services.AddTransient<LoginView>();
        services.AddTransient<LogoutView>();
        services.AddTransient<LogView>();
        services.AddTransient<NetworkInfoView>();
        services.AddTransient<NetworkNodesView>();
        services.AddTransient<ReaderView>();
        services.AddTransient<SettingsView>();
        services.AddTransient<WiegandFormatsView>();

        #endregion

        var app = builder.Build();
        // Set only after Build, because the factory exists only then. Anything that reads
        // Global.LoggerFactory earlier does not see this factory.
        Global.LoggerFactory = app.Services.GetRequiredService<ILoggerFactory>();
        return app;
    }
}
