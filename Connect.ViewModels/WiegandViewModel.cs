/*
 * View model for Wiegand settings on the selected device, hooked to repository status events
 * through Init. GetAsync, GetFromGarbenia and SendToDeviceAsync only log the call and yield, and
 * SendToDeviceAsync reports success.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

using Connect.Repositories.Interfaces;
using Connect.Models.Entities;
using Connect.Library;
using Connect.Models.REST.Points;
using Connect.Models;
using Connect.Models.REST;

namespace Connect.ViewModels;

public class WiegandViewModel : ViewModelDeviceBase
{
	ILogger<WiegandViewModel> _logger;

	public WiegandViewModel(ILogger<WiegandViewModel> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
	{
		_logger = logger;
	}

	/// <summary>
	/// The subscription follows the same pattern as the other device view models, so Init(true) and
	/// Init(false) should be paired to avoid duplicate handlers.
	/// </summary>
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
			if (_disposed)
				return;
			DeviceRepo.StatusUpdateAsync -= Repo_StatusText;
		}
	}
	public async Task GetAsync()
	{
		var currentMethod = nameof(GetAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
		try
		{
			// Task.Yield makes the method finish asynchronously, after control has gone back to
			// the caller.
			await Task.Yield();
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
		}
	}
	public async Task GetFromGarbenia()
	{
		var currentMethod = nameof(GetFromGarbenia);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
		try
		{
			await Task.Yield();
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
		}
	}

	/// <summary>
	/// Returns true after yielding and returns false only when an exception is caught and logged.
	/// </summary>
	public async Task<bool> SendToDeviceAsync()
	{
		var currentMethod = nameof(SendToDeviceAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		try
		{
			await Task.Yield();
			return true;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
			return false;
		}
	}
}
