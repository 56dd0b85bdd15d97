/*
 * Holds the discovered device list and a short-lived status line, kept in step with the device
 * repository through handlers attached in Init(true) and detached in Init(false). DiscoverAsync
 * starts discovery with a cancellation source that CancelAsync and Init(false) can trigger. The
 * repository's started, completed, progress, add, clear and update events then drive
 * DiscoverInProgress, DiscoverProgress and DeviceList. Each non-empty status text starts a timer
 * that clears it after AppSettings.StatusTextTimeoutMilliseconds. While discovery runs the timer
 * is held back until discovery ends.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels;

public partial class DeviceListViewModel : ViewModelBase
{
	private ObservableCollection<Device> _deviceList;
	private string _deviceListStatusText;
	protected IDeviceRepository DeviceRepo;
	private bool _discoverInProgress; // discovery is running
	private bool _showTCPCommunicationLabel;
	private CancellationTokenSource _statusTextCancellationTokenSource;
	private CancellationTokenSource _cancellationTokenSource;

	public DeviceListViewModel(ILogger<DeviceListViewModel> logger, IDeviceRepository deviceRepo) : base(logger)
	{
		DeviceRepo = deviceRepo;
		_deviceList = [];
		_deviceListStatusText = string.Empty;
	}

	public string StatusText
	{
		get => _deviceListStatusText;
		set
		{
			// Any new value, empty or not, cancels the previous timer, so only the latest text is
			// ever cleared by one. Example with a 3000 ms timeout: text A set at 0 ms, text B at
			// 1000 ms cancels A's timer, and B is cleared at 4000 ms.
			_statusTextCancellationTokenSource?.Cancel(); // Cancel any pending status text updates

			if (string.IsNullOrEmpty(value))
			{
				_deviceListStatusText = value;
				// When Global.UIWorkerThread is null the field still changes but no change
				// notification is raised.
				Global.UIWorkerThread?.Invoke(() =>
				{
					RaisePropertyChanged(nameof(StatusText));
					RaisePropertyChanged(nameof(HasStatusText));
				});

				return;
			}

			// Update the status text immediately
			_deviceListStatusText = value;
			Global.UIWorkerThread?.Invoke(() =>
			{
				RaisePropertyChanged(nameof(StatusText));
				RaisePropertyChanged(nameof(HasStatusText));
			});

			// Clear after delay unless discovery is running
			if (!DiscoverInProgress)
			{
				// No timer starts while discovery runs, so the text then stays until it is
				// replaced or DiscoverInProgress drops back to false.
				_statusTextCancellationTokenSource = new CancellationTokenSource();
				var token = _statusTextCancellationTokenSource.Token; // Capture token before async call
				ClearStatusTextAfterDelayAsync(token); // Fire-and-forget ignore warning
			}
		}
	}

	public bool HasStatusText
	{
		get => !string.IsNullOrEmpty(StatusText);
		// These notification-only setters, here and on CanSendBulkConfig and IsEmpty, ignore the
		// assigned value; the getters always recompute.
		set => RaisePropertyChanged(nameof(HasStatusText));
	}

	public bool DiscoverInProgress
	{
		get => _discoverInProgress;
		set
		{
			var oldValue = _discoverInProgress; // Store old value
			_discoverInProgress = value;

			RaisePropertyChanged(nameof(DiscoverInProgress));
			RaisePropertyChanged(nameof(CanSendBulkConfig));

			// Restart status text timer only when discovery ends
			if (oldValue != value && !value && HasStatusText)
			{
				// Only a true-to-false change with text showing starts the timer here, catching up
				// on the one StatusText held back during discovery.
				_statusTextCancellationTokenSource = new CancellationTokenSource();
				var token = _statusTextCancellationTokenSource.Token;
				ClearStatusTextAfterDelayAsync(token);
			}
		}
	}

	public bool CanSendBulkConfig
	{
		// False while discovery runs or when DeviceList is empty; the DeviceList and
		// DiscoverInProgress setters both raise its change so bindings re-read it.
		get => !DiscoverInProgress && !IsEmpty;
		set => RaisePropertyChanged(nameof(CanSendBulkConfig));
	}

	public double DiscoverProgress
	{
		// No backing field: reads and writes go straight to the repository's DiscoverProgress.
		get => DeviceRepo.DiscoverProgress;
		set
		{
			DeviceRepo.DiscoverProgress = value;
			RaisePropertyChanged(nameof(DiscoverProgress));
		}
	}

	public ObservableCollection<Device> DeviceList
	{
		get => _deviceList;
		set
		{
			// Replacing the collection refreshes IsEmpty and CanSendBulkConfig; Add and Clear on
			// the existing collection do not raise those two here.
			_deviceList = value;
			RaisePropertyChanged(nameof(DeviceList));
			RaisePropertyChanged(nameof(IsEmpty));
			RaisePropertyChanged(nameof(CanSendBulkConfig));
		}
	}

	public override bool IsEmpty
	{
		get => _deviceList.Count == 0;
		set => RaisePropertyChanged(nameof(IsEmpty)); // simple binding helper
	}

	public override void Init(bool setObjects)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);

		base.Init(setObjects);

		if (setObjects)
		{
			DeviceRepo.AddDeviceAsync += DeviceList_AddDevice;
			DeviceRepo.ClearDeviceListAsync += DeviceList_ClearDeviceList;
			DeviceRepo.UpdateDeviceAsync += DeviceList_UpdateDevice;
			DeviceRepo.StatusUpdateAsync += DeviceList_StatusText;
			DeviceRepo.DiscoverStartedAsync += DeviceList_DiscoverStarted;
			DeviceRepo.DiscoverCompletedAsync += DeviceList_DiscoverCompleted;
			DeviceRepo.ProgressUpdateAsync += DeviceList_ProgressUpdate;
		}
		else
		{
			if (_disposed) return;
			// Teardown cancels the pending clear timer and any running discovery before detaching
			// the handlers.
			_statusTextCancellationTokenSource?.Cancel(); // Cancel any pending status text updates
			_cancellationTokenSource?.Cancel(); // Cancel any ongoing device discovery
			DeviceRepo.AddDeviceAsync -= DeviceList_AddDevice;
			DeviceRepo.ClearDeviceListAsync -= DeviceList_ClearDeviceList;
			DeviceRepo.UpdateDeviceAsync -= DeviceList_UpdateDevice;
			DeviceRepo.StatusUpdateAsync -= DeviceList_StatusText;
			DeviceRepo.DiscoverStartedAsync -= DeviceList_DiscoverStarted;
			DeviceRepo.DiscoverCompletedAsync -= DeviceList_DiscoverCompleted;
			DeviceRepo.ProgressUpdateAsync -= DeviceList_ProgressUpdate;
		}
	}

	public async Task CancelAsync()
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", nameof(CancelAsync));
		// Does nothing when no discovery is running, since DiscoverAsync nulls the source when it
		// ends.
		_cancellationTokenSource?.Cancel();
		await Task.CompletedTask;
	}

	private async Task ClearStatusTextAfterDelayAsync(CancellationToken token)
	{
		try
		{
			// A timeout of zero or less means the text is never cleared automatically.
			if (AppSettings.StatusTextTimeoutMilliseconds > 0)
			{
				await Task.Delay(AppSettings.StatusTextTimeoutMilliseconds, token);

				// Check if this task was canceled before clearing
				if (!token.IsCancellationRequested)
				{
					// Assigning through the setter cancels this same source and raises the
					// notifications on the UI worker.
					StatusText = string.Empty;
				}
			}
		}
		catch (TaskCanceledException)
		{
			// Do nothing, the task was canceled before completion
		}
	}

	public void LoadDeviceList()
	{
		// Copies the repository's list into a new collection and assigns it once, so the dependent
		// notifications fire together.
		var list = new ObservableCollection<Device>();

		foreach (var item in DeviceRepo.GetDeviceList())
		{
			list.Add(item);
		}

		DeviceList = list;
	}

	public async Task DiscoverAsync()
	{
		const string currentMethod = nameof(DiscoverAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
		// The current list is emptied in place; the repository's add events fill it again as
		// devices are found.
		DeviceList.Clear();
		_cancellationTokenSource = new CancellationTokenSource(); // Create a new cancellation token

		try
		{
			// A cancellation from CancelAsync or Init(false) ends in the handler below and is only
			// logged. Other exceptions reach the caller after the finally block runs.
			await DeviceRepo.DiscoverAsync(_cancellationTokenSource.Token);
		}
		catch (OperationCanceledException)
		{
			LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Discovery operation was canceled.");
		}
		finally
		{
			// The source is disposed and cleared on every exit, so CancelAsync sees null once
			// discovery is over.
			_cancellationTokenSource?.Dispose();
			_cancellationTokenSource = null;
		}
	}

	public bool ShowTCPCommunicationLabel
	{
		get => _showTCPCommunicationLabel;
		set
		{
			_showTCPCommunicationLabel = value;
			RaisePropertyChanged(nameof(ShowTCPCommunicationLabel));
		}
	}

	private async Task DeviceList_AddDevice(object sender, Models.DeviceEventArgs e)
	{
		// Only raises the IsEmpty notification, because the getter reads the list count; the
		// device is not yet in the list at this point.
		IsEmpty = false;
		await Task.Yield();// to release UI thread
		await AddDeviceAsync(e.Device);
	}

	private async Task DeviceList_ClearDeviceList(object sender, EventArgs e)
	{
		await ClearDeviceListAsync();
	}

	private async Task DeviceList_UpdateDevice(object sender, Models.DeviceEventArgs e)
	{
		await UpdateDeviceAsync(e.Device);
	}

	/// <summary>
	/// Virtual hooks: the base AddDeviceAsync and ClearDeviceListAsync change the collection in
	/// place and yield, and the base UpdateDeviceAsync only yields.
	/// </summary>
	protected virtual async Task AddDeviceAsync(Device device)
	{
		DeviceList.Add(device);
		await Task.Yield();
	}

	protected virtual async Task ClearDeviceListAsync()
	{
		DeviceList.Clear();
		await Task.Yield();
	}

	protected virtual async Task UpdateDeviceAsync(Device device)
	{
		await Task.Yield();
	}

	private async Task DeviceList_StatusText(object sender, Models.StatusTextEventArgs e)
	{
		// Empty messages are not logged but are still passed on, which clears the status text and
		// cancels its timer.
		if (!string.IsNullOrEmpty(e.Message))
		{
			FullLogging_LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(DeviceList_StatusText), e.Message);
		}

		await UpdateStatusAsync(e.Message);
	}

	protected virtual async Task UpdateStatusAsync(string message)
	{
		StatusText = message;
		await Task.Yield();
	}

	private async Task DeviceList_DiscoverStarted(object sender, EventArgs e)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", nameof(DeviceList_DiscoverStarted));
		DiscoverInProgress = true;
		await Task.Yield();// to release UI thread
	}

	private async Task DeviceList_DiscoverCompleted(object sender, EventArgs e)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", nameof(DeviceList_DiscoverCompleted));
		DiscoverInProgress = false;
		await Task.Yield();// to release UI thread
	}

	private async Task DeviceList_ProgressUpdate(object sender, Models.ProgressUpdateEventArgs e)
	{
		// Writes through to the repository and raises DiscoverProgress for bindings.
		DiscoverProgress = e.Progress;
		await Task.CompletedTask;
	}

	/// <summary>
	/// Plain auto-properties with no change notification; nothing in this class sets them.
	/// </summary>
	public Device SelectedDevice { get; set; }

	public bool HasSelectedDevice { get; set; }
}
