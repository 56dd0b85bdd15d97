/*
 * Holds the device a view model works on, loads it by identifier through the device repository,
 * and exposes its status text with change notifications. AssignSelectedDeviceAsync resolves
 * DeviceIdentifier to SelectedDevice and reports a failure through the log and an optional alert.
 * Setting a non-empty StatusText raises notifications on the UI worker and starts a timer that
 * clears the text after Global.StatusTextTimeoutMilliseconds, and each new set cancels the earlier
 * timer. The status text is stored on SelectedDevice, so SelectedDevice must be non-null before
 * StatusText or HasStatusText is read.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RENLABEX.DataLayer.Interfaces;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using Common.Library;
using Microsoft.Extensions.Logging;

namespace RENLABEX.ViewModelLayer;

/// <summary>
/// Base class for view models working with a selected device
/// </summary>
public partial class ViewModelDeviceBase: ViewModelBase
{
    private readonly ILogger<ViewModelDeviceBase>? logger;

    /// <summary>
    /// Device repository for database access
    /// </summary>
    protected readonly IDeviceRepository DeviceRepo;
    /// <summary>
    /// Repository that AssignSelectedDeviceAsync queries for the device.
    /// </summary>
    private readonly IDeviceRepository deviceRepo;
    private Device _selectedDevice;

    /// <summary>
    /// Device identifier property
    /// </summary>
    private string _deviceIdentifier;

    public string DeviceIdentifier
    {
        get => _deviceIdentifier;
        set
        {
            _deviceIdentifier = value;
            RaisePropertyChanged(nameof(DeviceIdentifier));
        }
    }
    
    public Device SelectedDevice
    {
        get => _selectedDevice;
        set
        {
            _selectedDevice = value;
            RaisePropertyChanged(nameof(SelectedDevice));
        }
    }
    
    public bool HasSelectedDevice
    {
        get => !_selectedDevice.IsEmpty;
        // The assigned value is ignored; setting this only raises the change notification so
        // bindings re-read the getter.
        set => RaisePropertyChanged(nameof(HasSelectedDevice));
    }

    /// <summary>
    /// Cancels the pending auto-clear of the status text and is replaced each time a non-empty text
    /// is set.
    /// </summary>
    private CancellationTokenSource _statusTextCancellationTokenSource;
    
    public virtual bool HasStatusText
    {
        // Check for non-empty status text
        get => !string.IsNullOrEmpty(SelectedDevice.StatusText);
        // As with HasSelectedDevice, the value is ignored and only the notification is raised.
        set => RaisePropertyChanged(nameof(HasStatusText));
    }
    public virtual string? StatusText
    {
        get => SelectedDevice.StatusText;
        set
        {
            // Stops any earlier clear timer so it cannot wipe the text being set now.
            _statusTextCancellationTokenSource?.Cancel();
            if (string.IsNullOrEmpty(value))
            {
                _selectedDevice.StatusText = value;
                // Force immediate UI update regardless of timeout value
                Global.UIWorkerThread?.Invoke(() =>
                {
                    RaisePropertyChanged(nameof(StatusText));
                    RaisePropertyChanged(nameof(HasStatusText));
                });
            }
            else
            {
                _selectedDevice.StatusText = value;
                Global.UIWorkerThread?.Invoke(() =>
                {
                    RaisePropertyChanged(nameof(StatusText));
                    RaisePropertyChanged(nameof(HasStatusText));
                });
                // Example: with a 3000 ms timeout, setting "Saving" and then "Done" one second
                // later cancels the first timer, so "Done" stays for a full three seconds.
                _statusTextCancellationTokenSource = new CancellationTokenSource();
                CancellationToken cancellationToken = _statusTextCancellationTokenSource.Token;
                _ = ClearStatusTextAfterDelayAsync(cancellationToken); // Fire and forget
            }
        }
    }
    
    /// <summary>
    /// Async method to assign the selected device based on a device identifier
    /// </summary>
    public async Task<bool> AssignSelectedDeviceAsync(string deviceIdentifier = "")
    {
        // Skips the lookup when the requested identifier is already loaded; an empty argument
        // returns here only if DeviceIdentifier is also empty and equals the device Id.
        if (string.Equals(deviceIdentifier, DeviceIdentifier) && SelectedDevice.Id == DeviceIdentifier)
        {
            return true;
        }
        string currentMethod = nameof(AssignSelectedDeviceAsync);
        logger?.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, deviceIdentifier);
        // An empty argument keeps the current DeviceIdentifier, so the call re-validates the
        // existing selection.
        if (!string.IsNullOrEmpty(deviceIdentifier))
        {
            // This is just a simple assignment, not an async method:
            DeviceIdentifier = deviceIdentifier;
        }
        // Queries the repository only when the loaded device differs, e.g. device Id "A" with
        // identifier "B".
        if (!string.Equals(SelectedDevice.Id, DeviceIdentifier))
        {
            // Get the Device from the repo
            SelectedDevice = await deviceRepo.GetAsync(DeviceIdentifier);
        }

        // An empty device from the repository means there was no match; the alert is shown only
        // when a DisplayAlert handler is set.
        if (!HasSelectedDevice)
        {
            string message = string.Format(DisplayStrings.DeviceNotFoundVerbose, DeviceIdentifier);
            logger?.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
            // Notify the user
            if (Global.DisplayAlert != null)
            {
                await Global.DisplayAlert(DisplayStrings.DeviceNotFound, message, DisplayStrings.OK);
            }
            return false;
        }

        // Rejects a device whose Id differs from the requested identifier.
        if (SelectedDevice.Id != DeviceIdentifier)
        {
            logger?.LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, $"Identifier mismatch: Expected {DeviceIdentifier}, Found {SelectedDevice.Id}");
            return false;
        }

        // Writes to the device directly rather than through StatusText, so no clear timer is
        // started.
        SelectedDevice.StatusText = string.Empty;
        RaisePropertyChanged(nameof(HasStatusText));
        RaisePropertyChanged(nameof(HasSelectedDevice));
        return true;
    }

    /// <summary>
    /// Repo generated text. E.g., "Restoring backup..."
    /// </summary>
    public async Task Repo_StatusText(object sender, StatusTextEventArgs e)
    {
        // Empty messages are not logged but are still passed to UpdateStatusAsync.
        if (!string.IsNullOrEmpty(e.Message))
        {
            logger?.LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Repo_StatusText), e.Message);
        }
        await UpdateStatusAsync(e.Message);
    }
    
    /// <summary>
    /// Asynchronously clears the status text after a specified delay. Fire and forget
    /// </summary>
    private async Task ClearStatusTextAfterDelayAsync(CancellationToken token)
    {
        try
        {
            // A timeout of zero or less leaves the text shown until it is replaced.
            if (Global.StatusTextTimeoutMilliseconds > 0)
            {
                await Task.Delay(Global.StatusTextTimeoutMilliseconds, token);
                if (!token.IsCancellationRequested)
                {
                    // Going through the setter raises the notifications on the UI worker; the
                    // device field is then cleared again directly.
                    StatusText = string.Empty;
                    SelectedDevice.StatusText = string.Empty;
                }
            }
            // Else, let indefinite timeout setting take effect
        }
        catch (TaskCanceledException)
        {
            // Ignore
        }
    }
}
