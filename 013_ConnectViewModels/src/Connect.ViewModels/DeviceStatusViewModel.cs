using System;
using System.Threading.Tasks;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels;

public class DeviceStatusViewModel : ViewModelDeviceBase
{
	private readonly ILogger<DeviceStatusViewModel> _logger;
	private DeviceStatus _deviceStatus;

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
			if (!HasSelectedDevice) return new DeviceStatus(true);

			DeviceStatus = await DeviceRepo.GetDeviceStatusAsync();

			if (DeviceStatus.IsEmpty == false)
			{
				SelectedDevice.DeviceStatus = DeviceStatus;

				if (DeviceStatus.IsZensaVexed)
				{
					if (DeviceStatus.ParserConnected)
					{
						SelectedDevice.ConnectedToGARBENIA = Connection.Yes;
					}
					else
					{
						SelectedDevice.ConnectedToGARBENIA = Connection.ParserNotConnected;
					}
				}
				else
				{
					SelectedDevice.ConnectedToGARBENIA = Connection.No;
				}
			}
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
			SelectedDevice.AddError(ex, nameof(GetDeviceStatusAsync));
		}

		return DeviceStatus;
	}
}
