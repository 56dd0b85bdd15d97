/*
 * Holds an editable Settings object and loads, saves or resets it through the settings repository.
 * GetAsync replaces the object with the stored settings. SaveAsync trims trailing whitespace from
 * the EIDCPlus password and then saves. ResetToDefaults copies default values onto the current
 * instance and saves it. Failures are logged; GetAsync then returns the settings it already held,
 * and SaveAsync returns false.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

using Connect.Library;
using Connect.Repositories.Interfaces;
using Connect.Models.Entities;

namespace Connect.ViewModels;

public class SettingsViewModel : ViewModelBase
{
	ILogger<SettingsViewModel> _logger;
	ISettingsRepository settingsRepo;
	private Settings _settings;

	public SettingsViewModel(ILogger<SettingsViewModel> logger, ISettingsRepository settingsRepo) : base(logger)
	{
		_logger = logger;
		this.settingsRepo = settingsRepo;
		// Starting instance, used until GetAsync replaces it.
		_settings = new Settings(true);
	}
	public Settings Settings
	{
		get => _settings;
		set
		{
			_settings = value;
			RaisePropertyChanged(nameof(Settings));
		}
	}
	public override void Init(bool setObjects)
	{
		base.Init(setObjects);
		if (!setObjects)
		{
			if (_disposed)
				return;
		}
	}
	public virtual async Task<Settings> GetAsync()
	{
		var currentMethod = nameof(GetAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
		try
		{
			// If the repository call throws, Settings keeps its previous object, and the method
			// returns that object.
			Settings = await settingsRepo.GetSettingsAsync();
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
		}
		return Settings;
	}
	public virtual async Task<bool> SaveAsync()
	{
		var currentMethod = nameof(SaveAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
		try
		{
			// A null password would throw here; the catch logs it and returns false.
			_settings.EIDCPlusPassword = _settings.EIDCPlusPassword.TrimEnd();
			return await settingsRepo.SaveAsync(_settings);
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, ex);
			return false;
		}
	}
	/// <summary>
	/// Copies each listed default onto the existing instance rather than replacing it, so
	/// references to Settings keep the same object. Properties not listed keep their current
	/// values, and the result of SaveAsync is ignored.
	/// </summary>
	public virtual async Task ResetToDefaults()
	{
		var defaultSettings = new Settings();
		Settings.CustomerId = defaultSettings.CustomerId;
		Settings.DetailedExceptionLogging = defaultSettings.DetailedExceptionLogging;
		Settings.EIDC32Password = defaultSettings.EIDC32Password;
		Settings.EIDCPlusPassword = defaultSettings.EIDCPlusPassword;
		Settings.FirmwareFolder = defaultSettings.FirmwareFolder;
		Settings.FullLogging = defaultSettings.FullLogging;
		Settings.InputRefreshRate = defaultSettings.InputRefreshRate;
		Settings.LocalPrimary = defaultSettings.LocalPrimary;
		Settings.LocalSecondary = defaultSettings.LocalSecondary;
		Settings.MaxBufferedEvents = defaultSettings.MaxBufferedEvents;
		Settings.DeviceStatusRefreshRate = defaultSettings.DeviceStatusRefreshRate;
		Settings.EventRefreshRate = defaultSettings.EventRefreshRate;
		Settings.RegistrationCertificateFile = defaultSettings.RegistrationCertificateFile;
		Settings.RegistrationPrimary = defaultSettings.RegistrationPrimary;
		Settings.RegistrationSecondary = defaultSettings.RegistrationSecondary;
		Settings.RegistrationFirmwareFile = defaultSettings.RegistrationFirmwareFile;
		Settings.RegistrationFirmwareFolder = defaultSettings.RegistrationFirmwareFolder;
		Settings.RememberDevices = defaultSettings.RememberDevices;
		Settings.DeviceUserName = defaultSettings.DeviceUserName;
		Settings.SaveDownloadFiles = defaultSettings.SaveDownloadFiles;
		await SaveAsync();
	}
}
