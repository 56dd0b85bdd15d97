using Microsoft.Maui.Controls;

namespace ZensaVex.Views;

public partial class HostedConfigView : ContentPage
{
    public HostedConfigView()
    {
        this.InitializeComponent();
        ConfigDevicePicker.SetBinding(Picker.SelectedItemProperty, "SelectedDevice");
        StatusLabel.SetBinding(VisualElement.IsVisibleProperty, "HasStatusText");
        StatusLabel.SetBinding(Label.TextProperty, "StatusText");
        PrimaryUriEntry.SetBinding(Entry.TextProperty, "OutboundConfigData.PrimaryHostAddress");
        PrimaryIps4Checkbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        PrimaryPortEntry.SetBinding(Entry.TextProperty, "OutboundConfigData.PrimaryPort");
        PrimaryPortPassCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        PrimaryPort6Checkbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        PrimaryPortPassCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        PrimarySslStatusCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.PrimarySSL");
        SecondaryHostAddressEntry.SetBinding(Entry.TextProperty, "OutboundConfigData.SecondaryHostAddress");
        SecondaryIps4Checkbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        SecondaryPortEntry.SetBinding(Entry.TextProperty, "OutboundConfigData.SecondaryPort");
        SecondaryPortPassCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        SecondaryPort6Checkbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        SecondaryPortPassCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        SecondarySslStatusCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.SecondarySSL");
        RetryIntervalPicker.SetBinding(Picker.ItemsSourceProperty, "RetryIntervalList");
        RetryIntervalPicker.SetBinding(Picker.SelectedItemProperty, "SelectedRetryIntervalName");
        RetryIntervalMaxEntry.SetBinding(Entry.TextProperty, "OutboundConfigData.MaxRandomRetryInterval");
        SiteKeyEntry.SetBinding(Entry.TextProperty, "OutboundConfigData.SiteKey");
        RestrictUserCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        RestrictPasswordCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.IsPlus");
        BypassCertCheckbox.SetBinding(CheckBox.IsCheckedProperty, "OutboundConfigData.BypassCertServer");
    }
}
