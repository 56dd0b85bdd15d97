/*
 * Shows a device by binding the view to it, or hides the view when the device is null or empty.
 */
using Connect.Models.Entities;

namespace ZensaVex.ViewsPartial;

public partial class DeviceInfoView : global::Microsoft.Maui.Controls.ContentView
{
    public DeviceInfoView()
    {
        InitializeComponent();
    }

    public void SetDevice(Device device)
    {
        if (device != null && device.IsEmpty == false)
        {
            this.BindingContext = device;
        }
        else
        {
            // A later call with a valid device sets the binding but does not set IsVisible back to
            // true.
            this.IsVisible = false;
        }
    }
}
