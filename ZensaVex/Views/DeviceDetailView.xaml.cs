/*
 * Shows one device's details: navigation sets DeviceIdentifier from the deviceIdentifier query,
 * then each appearance readies the view model, loads that device and passes it to the header,
 * while disappearing resets the view model.
 */
using ZensaVex.CommandClasses;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using System;

namespace ZensaVex.Views;

[QueryProperty(nameof(DeviceIdentifier), "deviceIdentifier")]
public partial class DeviceDetailView : ContentPage
{
    public string? DeviceIdentifier { set; get; } 

    private readonly DeviceViewModelCommands ViewModel;
    private readonly PageHelper _helper;

    public DeviceDetailView(DeviceViewModelCommands commands, ILogger<DeviceDetailView> logger)
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        ViewModel = commands;
        // Replaces the view model's copy command; it copies SelectedDevice's ToString text, so it
        // relies on a device having been loaded.
        commands.CopyToClipboardCommand = new Command(async() => await Clipboard.Default.SetTextAsync(commands.SelectedDevice!.ToString()));
    }

    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            base.OnAppearing();
            // Yielding lets the appearing call return before loading starts.
            await Task.Yield();
            ViewModel.Init(true);
            BindingContext = ViewModel;
            // A missing identifier is passed on as an empty string.
            await ViewModel.GetAsync(DeviceIdentifier ?? string.Empty);
            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice!);
        }
        catch (Exception ex)
        {
            // Failures are logged, not rethrown, so nothing escapes this async void handler.
            _helper.LogException(currentMethod, ex);
        }
    }

    protected override async void OnDisappearing()
    {
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", nameof(OnDisappearing));
        base.OnDisappearing();
        await Task.Yield();
        ViewModel.Init(false);
    }
}
