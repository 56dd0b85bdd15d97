using ZensaVex.CommandClasses.Interfaces;
using Connect.Models.Entities;
using Connect.Library;
using Microsoft.Extensions.Logging;
using ZensaVex.ViewsPartial;
namespace ZensaVex.Views;

public partial class DeviceListView : ContentPage, IQueryAttributable
{
    private string discoveryParameters = string.Empty;
    private readonly IDeviceListViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    public DeviceListView(IDeviceListViewModelCommands viewModel, ILogger<DeviceListView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(DeviceListView), "Loaded");
    }
    
    // Stores the query parameters passed in from the discovery view
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue("discoveryParameters", out var paramsObj))
        {
            // A value that is not a string becomes empty, which leads to loading the list rather
            // than running discovery.
            discoveryParameters = paramsObj as string ?? string.Empty;
        }
    }

    protected override async void OnAppearing()
    {
      string currentMethod = nameof(OnAppearing);
      _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
      try
      {
        base.OnAppearing();
        await Task.Yield();   // give the UI time to attach all bindings

        ViewModel.Init(true);
        BindingContext = ViewModel; // ← actually wire the VM into the page
        // The TCP label is hidden every time the page appears.
        ViewModel.ShowTCPCommunicationLabel = false;

        await ViewModel.ClearStatusAsync(); // ← clear any existing status text

        // The parameters are cleared before discovery starts, so coming back to the page loads the
        // list instead of discovering again.
        if (!string.IsNullOrEmpty(discoveryParameters)) // ← Start discovery if parameters are set
        {
            // Clear parameters first so this only happens once
            discoveryParameters = string.Empty;
            
            // Start discovery
            await ViewModel.DiscoverAsync();
        }
        else
        {
            ViewModel.LoadDeviceList();
        }
      }
      catch (Exception ex)
      {
        _helper.LogException(currentMethod, ex);
      }
    }

    protected override async void OnDisappearing()
    {
        string currentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        // Here Init(false) runs before base.OnDisappearing.
        ViewModel.Init(false);
        base.OnDisappearing();
        await Task.Yield();         // give the UI time to detach bindings
    }

    private async void OnDeviceTapped(object sender, TappedEventArgs e)
    {
        // Only taps from a StackLayout bound to a Device are handled.
        if (sender is StackLayout panel && panel.BindingContext is Connect.Models.Entities.Device device)
        {
            // Taps on a device with work in progress are ignored.
            if (device.InProgress == true)
            {
                return;
            }
            await ViewModel.ViewDetailsAsync(device.Id);
        }
    }
}
