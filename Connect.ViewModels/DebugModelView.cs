/*
 * A view model for the selected device's event list that only does work while ActivePolling is
 * set. It relays the device repository's status updates between Init(true) and Init(false). A busy
 * flag makes a GetListAsync call that arrives while another is still running return without doing
 * anything.
 */
using System;
using System.Threading.Tasks;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels;

public class DebugModelView : ViewModelDeviceBase
{
	private readonly ILogger<DebugModelView> _logger;
	private bool _busy;
	private bool _activePolling;

	public DebugModelView(ILogger<DebugModelView> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
	{
		_logger = logger;
	}

	public EventList EventList
	{
		get => SelectedDevice.EventList;
		set
		{
			// Writes through only when a device is selected, but raises the change notification in
			// every case.
			if (HasSelectedDevice)
			{
				SelectedDevice.EventList = value;
			}

			RaisePropertyChanged(nameof(EventList));
		}
	}

	public bool ActivePolling
	{
		get => _activePolling;
		set
		{
			_activePolling = value;
			RaisePropertyChanged(nameof(ActivePolling));
		}
	}

	public override void Init(bool setObjects)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);

		base.Init(setObjects);

		if (setObjects)
		{
			DeviceRepo.StatusUpdateAsync += Repo_StatusText;
		}
		else
		{
			if (_disposed) return;
			DeviceRepo.StatusUpdateAsync -= Repo_StatusText;
		}
	}

	public async Task GetListAsync()
	{
		// Returns at once, before any logging, unless polling is on.
		if (!ActivePolling) return;
		const string currentMethod = nameof(GetListAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		// A call made while another run is still in progress is logged at debug level and skipped.
		if (_busy)
		{
			LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "busy");

			return;
		}

		try
		{
			// The flag is set before the device check so the finally block resets it on every
			// path, including the early return when no device is selected.
			_busy = true;

			if (!HasSelectedDevice) return;
			await Task.Yield();
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
		}
		finally
		{
			_busy = false;
		}
	}

	/// <summary>
	/// Returns the event it was given, unchanged.
	/// </summary>
	private async Task<DeviceEvent> UpdateForUI(DeviceEvent deviceEvent)
	{
		const string currentMethod = nameof(UpdateForUI);

		try
		{
			return deviceEvent;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);

			return deviceEvent;
		}
	}
}
