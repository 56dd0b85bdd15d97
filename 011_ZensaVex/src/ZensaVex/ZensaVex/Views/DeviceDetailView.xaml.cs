using ZensaVex.CommandClasses;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using System;

namespace ZensaVex.Views;

[QueryProperty(nameof(DeviceIdentifier), "deviceIdentifier")]
public partial class DeviceDetailView : ContentPage
{
    public string? DeviceIdentifier { set; get; } 

    public DeviceDetailView(DeviceViewModelCommands commands)
    {
        InitializeComponent();
        BindingContext = commands;
        commands.Appearing(DeviceIdentifier);
        commands.CopyToClipboardCommand = new AsyncCommand(async() => await Clipboard.Default.SetTextAsync((string)commands.SelectedDevice!.ToString()), () => true);
    }
}
