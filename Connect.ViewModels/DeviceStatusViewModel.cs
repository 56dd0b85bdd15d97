/*
 * Fetches the selected device's status from the device repository, stores it on the device, and
 * derives the device's ConnectedToGARBENIA value from it. Init adds only logging to the base
 * setup.
 */
using System;
using System.Threading.Tasks;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels;

public class DeviceStatusViewModel : ViewModelDeviceBase
{
	private readonly ILogger<DeviceStatusViewModel> _logger;
	private DeviceStatus _deviceStatus;

	public DeviceStatusViewModel(ILogger<DeviceStatusViewModel> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
	{
		_logger = logger;
		_deviceStatus = new DeviceStatus();
	}

	public DeviceStatus DeviceStatus
	{
		get => _deviceStatus;
		set
		{
			_deviceStatus = value;
			RaisePropertyChanged(nameof(DeviceStatus));
		}
	}

	public override void Init(bool setObjects)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);

		base.Init(setObjects);
	}

	public async Task<DeviceStatus> GetDeviceStatusAsync()
	{
		const string currentMethod = nameof(GetDeviceStatusAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		try
		{
			// Without a selected device it returns a fresh DeviceStatus(true) and leaves the
			// DeviceStatus property untouched.
			if (!HasSelectedDevice) return new DeviceStatus(true);

			DeviceStatus = await DeviceRepo.GetDeviceStatusAsync();

			// An empty status stays in the property but is not copied to the device and leaves its
			// connection value unchanged.
			if (DeviceStatus.IsEmpty == false)
			{
				SelectedDevice.DeviceStatus = DeviceStatus;

				// IsZensaVexed with ParserConnected gives HAL, IsZensaVexed alone gives WebHAL,
				// and anything else gives None.
				if (DeviceStatus.IsZensaVexed)
				{
					if (DeviceStatus.ParserConnected)
					{
						SelectedDevice.ConnectedToGARBENIA = Connection.HAL;
					}
					else
					{
						SelectedDevice.ConnectedToGARBENIA = Connection.WebHAL;
					}
				}
				else
				{
					SelectedDevice.ConnectedToGARBENIA = Connection.None;
				}
			}
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
			SelectedDevice.AddError(ex, nameof(GetDeviceStatusAsync));
		}

		// After a failure this returns whatever DeviceStatus then holds: the previous status, or
		// one fetched before the exception.
		return DeviceStatus;
	}
}
