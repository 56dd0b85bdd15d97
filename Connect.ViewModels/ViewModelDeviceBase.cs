/*
 * Base for view models that work on one device from IDeviceRepository. It tracks the selected
 * device and its identifier and exposes the device's status text. A non-empty status message
 * clears itself after a configured timeout. Repository status events reach StatusText through
 * Repo_StatusText and the overridable UpdateStatusAsync. AssignSelectedDeviceAsync, or
 * GetDeviceAsync, chooses the device that the other members read.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

using Connect.Library;
using Connect.Repositories.Interfaces;
using Connect.Repositories;

using Connect.Models.Entities;
using Connect.Models;

using static System.Net.Mime.MediaTypeNames;

namespace Connect.ViewModels;

public class ViewModelDeviceBase : ViewModelBase
{
	IDeviceRepository deviceRepo;
	/// <summary>
	/// The same object as deviceRepo; the constructor throws ArgumentNullException when it is null.
	/// </summary>
	protected IDeviceRepository DeviceRepo;
	private Device? _selectedDevice;
	private string? _deviceIdentifier;
	/// <summary>
	/// Source for the pending auto-clear; each new status cancels it, so only the latest message's
	/// timer can clear the text.
	/// </summary>
	private CancellationTokenSource? _statusTextCancellationTokenSource;

	public ViewModelDeviceBase(ILogger<ViewModelDeviceBase> logger, IDeviceRepository deviceRepo) : base(logger)
	{
		this.deviceRepo = deviceRepo;
		_selectedDevice = new Device(true);
		_deviceIdentifier = string.Empty;
		DeviceRepo = this.deviceRepo ?? throw new ArgumentNullException(nameof(deviceRepo));
	}
	public string?
DeviceIdentifier
	{
		get => _deviceIdentifier;
		set
		{
			_deviceIdentifier = value;
			RaisePropertyChanged(nameof(DeviceIdentifier));
		}
	}
	public Device? SelectedDevice
	{
		get => _selectedDevice;
		set
		{
			_selectedDevice = value;
			RaisePropertyChanged(
			nameof(SelectedDevice));
		}
	}
	/// <summary>
	/// The setters of these computed properties store nothing and only raise notifications.
	/// </summary>
	public bool HasSelectedDevice
	{
		get => !_selectedDevice.IsEmpty;
		set => RaisePropertyChanged(
			nameof(HasSelectedDevice));
	}
	public virtual bool HasStatusText
	{
		get => !string.IsNullOrEmpty(SelectedDevice.StatusText);
		set => RaisePropertyChanged(
			nameof(HasStatusText));
	}
	/// <summary>
	/// Setting a value cancels any pending clear. An empty value is stored without a timer, while a
	/// non-empty one starts a new clear timer. Notifications go through Global.UIWorkerThread, and
	/// none are raised when it is null.
	/// </summary>
	public virtual string? StatusText
	{
		get => SelectedDevice.StatusText;
		set
		{
			_statusTextCancellationTokenSource?.Cancel();
			if (string.IsNullOrEmpty(value))
			{
				_selectedDevice.StatusText = value;
				Global.UIWorkerThread?.Invoke(() =>
				{
					RaisePropertyChanged(nameof(StatusText));
					RaisePropertyChanged(nameof(HasStatusText));
				});
				return;
			}
			_selectedDevice.StatusText = value;
			Global.UIWorkerThread?.Invoke(() =>
				{
					RaisePropertyChanged(nameof(StatusText));
					RaisePropertyChanged(nameof(HasStatusText));
				});


			// Create a new CancellationTokenSource
			_statusTextCancellationTokenSource = new CancellationTokenSource();
			var token = _statusTextCancellationTokenSource.Token;

			// Call the private helper method and forget the task
			_ = ClearStatusTextAfterDelayAsync(token);
		}
	}
	/// <summary>
	/// An empty identifier takes the repository's selected device; otherwise the device is looked
	/// up by identifier unless the current one already matches. Returns false, with an alert when
	/// one is available, if the device is empty, or returns false if its Id differs. On success it
	/// clears the status text.
	/// </summary>
	public async Task<bool> AssignSelectedDeviceAsync(string deviceIdentifier = "")
	{
		if (string.Equals(deviceIdentifier, DeviceIdentifier) && SelectedDevice!.Id == DeviceIdentifier)
		{
			return true;
		}
		var currentMethod = nameof(AssignSelectedDeviceAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", currentMethod, deviceIdentifier);

		if (string.IsNullOrEmpty(deviceIdentifier))
		{
			SelectedDevice = deviceRepo.SelectedDevice;
			DeviceIdentifier = SelectedDevice.Id;
		}
		else
		{
			DeviceIdentifier = deviceIdentifier;
		}
		if (!string.Equals(SelectedDevice!.Id, DeviceIdentifier))
		{
			SelectedDevice = deviceRepo.GetDevice(DeviceIdentifier!);
		}
		if (SelectedDevice!.IsEmpty)
		{
			var message = string.Format(DisplayStrings.DeviceNotFoundVerbose, DeviceIdentifier);
			LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, message);
			if (Global.DisplayAlert != null)
				await Global.DisplayAlert(DisplayStrings.DeviceNotFound, message, DisplayStrings.OK);
			return false;
		}
		if (SelectedDevice.Id != DeviceIdentifier)
		{
			LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Identifier mismatch: Expected " + DeviceIdentifier + ", Found " + SelectedDevice.Id);
			return false;
		}

		SelectedDevice.StatusText = string.Empty;
		RaisePropertyChanged(nameof(HasStatusText));
		RaisePropertyChanged(nameof(HasSelectedDevice));
		return true;
	}
	/// <summary>
	/// Handler for repository status events. It logs non-empty messages only under full logging,
	/// then routes through UpdateStatusAsync so derived classes can change how status is shown.
	/// </summary>
	public async Task Repo_StatusText(object
sender, StatusTextEventArgs e)
	{
		if (!string.IsNullOrEmpty(e.Message))
		{
			FullLogging_LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Repo_StatusText), e.Message);
		}
		await UpdateStatusAsync(e.Message);
	}
	protected virtual async Task UpdateStatusAsync(string message)
	{
		StatusText = message;
	}
	/// <summary>
	/// A timeout of zero or less disables auto-clearing. Cancellation during the delay throws
	/// TaskCanceledException, which is swallowed, and the token is checked again before clearing.
	/// </summary>
	private async Task ClearStatusTextAfterDelayAsync(CancellationToken token)
	{
		try
		{
			if (AppSettings.StatusTextTimeoutMilliseconds > 0)
			{
				await Task.Delay(AppSettings.StatusTextTimeoutMilliseconds, token);
				if (!token.IsCancellationRequested)
				{
					StatusText = string.Empty;
					SelectedDevice!.StatusText = string.Empty;
				}
			}
		}
		catch (TaskCanceledException)
		{
			// Task was canceled, do nothing
		}
	}
	/// <summary>
	/// Selects the repository's current device and discards the success flag.
	/// </summary>
	public async Task GetDeviceAsync()
	{
		_ = await AssignSelectedDeviceAsync();
	}
}
