/*
 * Loads the discover page's XAML, then hooks button presses and list selection changes to
 * handlers.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;

namespace ZensaVex.Views
{
    public partial class DiscoverView : ContentPage
    {
        public DiscoverView()
        {
            InitializeComponent();
            // Needs InitializeComponent first, which creates the named controls.
            SendDiscoverButton.Pressed += SendDiscoverButton_OnClick;
            DiscoveredDevicesListBox.SelectionChanged += DiscoveredDevicesListBox_OnPreviewMouseLeftButtonDown;
        }
    }
}
