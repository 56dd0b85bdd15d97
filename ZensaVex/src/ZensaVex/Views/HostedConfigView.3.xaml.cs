/*
 * Binds the page's named controls to commands and a nested config flag on whatever object becomes
 * the BindingContext.
 */
using Connect.Models.Entities;
using Connect.ViewModels;
using ZensaVex.CommandClasses;

namespace ZensaVex.Views;

public partial class HostedConfigView : ContentPage
{
    public HostedConfigView()
    {
        // Must run first, because it creates the named controls bound below.
        InitializeComponent();

        SendToDeviceButton.SetBinding(Button.CommandProperty, nameof(HostedConfigViewModelCommands.SendToDeviceCommand));
        // The path goes through OutboundConfigData, so the switch follows IsPlus on that object.
        PlusHostedCfgToggle.SetBinding(Switch.IsToggledProperty, $"{nameof(HostedConfigViewModel.OutboundConfigData)}.{nameof(HostedConfig.IsPlus)}");
        DefaultHostedCfgToggle.SetBinding(Button.CommandProperty, nameof(HostedConfigViewModelCommands.DefaultConfigCommand));
        BackBtn.SetBinding(Button.CommandProperty, nameof(HostedConfigViewModelCommands.BackCommand));
    }
}
