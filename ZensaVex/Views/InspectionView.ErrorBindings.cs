/*
 * Builds compiled MAUI bindings that read and write a device record's time stamp, called method
 * and error message through delegates instead of a reflected property path. Each factory returns a
 * new binding whose getter, setter and handler list all target one DeviceData property, so the
 * three share no state and can be called in any order.
 */
using Connect.Models.Entities;
using Microsoft.Maui.Controls.Internals;

namespace ZensaVex.Views;

public partial class InspectionView
{
    #region Element Producer
    // Device record: time stamp
    private static global::Microsoft.Maui.Controls.BindingBase CreateTimeStampBinding()
    {
        // On a null record the getter returns default, that is (zero DateTime, false); the false
        // flag marks the value as unavailable rather than as a real zero time.
        return new TypedBinding<DeviceData, DateTime>(
            device => device != null ? (device.TimeStamp, true) : default,
            (device, value) =>
            {
                // A two-way write with no source record is dropped instead of throwing.
                if (device != null)
                {
                    device.TimeStamp = value;
                }
            },
            new[]
            {
                new Tuple<Func<DeviceData, object>, string>(device => device, nameof(DeviceData.TimeStamp))
            });
    }

    // Device record: method called
    private static global::Microsoft.Maui.Controls.BindingBase CreateMethodCalledBinding()
    {
        // The handler tuple watches the record itself for changes named MethodCalled, so the
        // target refreshes when that property's notification is raised.
        return new TypedBinding<DeviceData, string>(
            device => device != null ? (device.MethodCalled, true) : default,
            (device, value) =>
            {
                if (device != null)
                {
                    device.MethodCalled = value;
                }
            },
            new[]
            {
                new Tuple<Func<DeviceData, object>, string>(device => device, nameof(DeviceData.MethodCalled))
            });
    }

    // Device record: error message
    private static global::Microsoft.Maui.Controls.BindingBase CreateErrorMessageBinding()
    {
        // For a null record this getter yields (null, false), so an empty message and a missing
        // record stay distinguishable.
        return new TypedBinding<DeviceData, string>(
            device => device != null ? (device.ErrorMessage, true) : default,
            (device, value) =>
            {
                if (device != null)
                {
                    device.ErrorMessage = value;
                }
            },
            new[]
            {
                new Tuple<Func<DeviceData, object>, string>(device => device, nameof(DeviceData.ErrorMessage))
            });
    }
    #endregion
}
