/*
 * Selects a device by identifier and relays the device repository's status updates between
 * Init(true) and Init(false).
 */
using System.Threading.Tasks;
using Connect.Models.Entities;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels;

public class DeviceViewModel : ViewModelDeviceBase
{
	public DeviceViewModel(ILogger<DeviceViewModel> logger, Connect.Repositories.Interfaces.IDeviceRepository deviceRepo) : base(logger, deviceRepo)
	{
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
			// Detaching is skipped once the view model is disposed.
			if (_disposed) return;
			DeviceRepo.StatusUpdateAsync -= Repo_StatusText;
		}
	}

	public async Task GetAsync(string deviceIdentifier)
	{
		// Delegates to AssignSelectedDeviceAsync, so the lookup and its failure handling belong to
		// the base class.
		await AssignSelectedDeviceAsync(deviceIdentifier);
	}
}
