using ZensaVex.CommandClasses.Interfaces;
using ZensaVex.Host;
using ZensaVex.Views;
using static ZensaVex.Tests.AppFixture;

namespace ZensaVex.Tests;

/// <summary>
/// xUnit runs tests in one collection one at a time, so the static Screen state is never driven by
/// two tests at once.
/// </summary>
[Collection("App")]
public class StartTests(AppFixture app)
{
    [Fact]
    public async Task AppOpensOnLoginView()
    {
        await Screen.GoAsync("//LoginView");

        Assert.IsType<LoginView>(Screen.Page);
        await Eventually(() => Screen.Model as ILoginViewModelCommands);
        Assert.Equal(app.Folder, Connect.Library.Global.AppDataDirectory);
    }

    /// <summary>
    /// Several routes map to the same interface, such as AboutView to ILoginViewModelCommands.
    /// </summary>
    public static TheoryData<string, Type> Routes => new()
    {
        { "//DiscoverView", typeof(IDiscoverViewModelCommands) },
        { "//DeviceListView", typeof(IDeviceListViewModelCommands) },
        { "//DeviceDetailView", typeof(IDeviceViewModelCommands) },
        { "//LogView", typeof(ILogViewModelCommands) },
        { "//SettingsView", typeof(ISettingsViewModelCommands) },
        { "//AboutView", typeof(ILoginViewModelCommands) },
        { "//DeviceDetailView/BulkOutboundView", typeof(IHostedConfigViewModelCommands) },
        { "//DeviceDetailView/CertificateView", typeof(ICertificateViewModelCommands) },
        { "//DeviceDetailView/DeviceStatusView", typeof(IDeviceStatusViewModelCommands) },
        { "//DeviceDetailView/DiagnosticsView", typeof(IDiagnosticsViewModelCommands) },
        { "//DiscoverView/EditVLANView", typeof(IDiscoverViewModelCommands) },
        { "//DeviceDetailView/EventsView", typeof(IEventsViewModelCommands) },
        { "//DeviceDetailView/FirmwareView", typeof(IFirmwareViewModelCommands) },
        { "//DeviceDetailView/HostedConfigView", typeof(IHostedConfigViewModelCommands) },
        { "//DeviceDetailView/InputsView", typeof(IInputsViewModelCommands) },
        { "//DeviceDetailView/InspectionView", typeof(IInspectionViewModelCommands) },
        { "//DeviceDetailView/NetworkInfoView", typeof(INetworkInfoViewModelCommands) },
        { "//DiscoverView/NetworkNodesView", typeof(INetworkNodesViewModelCommands) },
        { "//DeviceDetailView/ReaderView", typeof(IReaderViewModelCommands) },
        { "//DeviceDetailView/WiegandFormatsView", typeof(IWiegandViewModelCommands) },
    };

    [Theory]
    [MemberData(nameof(Routes))]
    public async Task EveryRouteOpensItsPageWithItsCommandClass(string route, Type commands)
    {
        await Screen.GoAsync(route);

        // The page type name must match the last route segment:
        // "//DeviceDetailView/CertificateView" gives "CertificateView", and "//LoginView" splits
        // to "", "", "LoginView".
        string page = route.Split('/')[^1];
        Assert.Equal(page, Screen.Page!.GetType().Name);
        // IsInstanceOfType accepts any model implementing the interface, so routes may share one
        // command interface.
        await Until(() => commands.IsInstanceOfType(Screen.Model));
    }
}
