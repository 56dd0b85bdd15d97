/*
 * Shows one received device message by binding named XAML controls to DeviceData properties: its
 * timestamp, its command, an optional body and the response.
 */
using Connect.Models.Entities;
using Connect.Repositories;
using Connect.ViewModels;
using Microsoft.Maui.Controls;

namespace ZensaVex.Views;

public partial class InspectionView : ContentPage
{
    public InspectionView()
    {
        // This must run first, because it creates the named controls that the FindByName calls
        // below look up.
        InitializeComponent();

        // Paths are resolved against the page's BindingContext, so these labels and editors fill
        // in only when that context is a DeviceData-shaped object.
        this.FindByName<Label>("lblReceived").SetBinding(Label.TextProperty, nameof(DeviceData.TimeStamp));
        this.FindByName<Label>("lblCommandType").SetBinding(Label.TextProperty, nameof(DeviceData.Command));
        // The parameters grid is hidden whenever HasBody is false.
        this.FindByName<Grid>("grdParams").SetBinding(VisualElement.IsVisibleProperty, nameof(DeviceData.HasBody));
        this.FindByName<Editor>("editParams").SetBinding(Editor.TextProperty, nameof(DeviceData.Body));
        this.FindByName<Editor>("editResults").SetBinding(Editor.TextProperty, nameof(DeviceData.Response));
    }
}
