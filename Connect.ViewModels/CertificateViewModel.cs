/*
 * Lets a user pick a certificate from a list fetched through the firmware repository and send it
 * to the selected device. GetAsync fills CertificateList and rebuilds DisplayList from its
 * friendly names. Setting SelectedFriendlyName from that list resolves SelectedCertificateFile and
 * toggles SendEnabled. SendToDeviceAsync then saves a non-local file first and hands it to the
 * device repository. Init(true) attaches the handlers for both repositories' update and status
 * events, and Init(false) detaches them and empties the lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels;

public partial class CertificateViewModel : ViewModelDeviceBase
{
	private readonly ILogger<CertificateViewModel> _logger;
	private readonly IFirmwareRepository _firmwareRepo;

	private CertificateFile _certificateObject;
	private ObservableCollection<CertificateFile> _certificateList;
	private ObservableCollection<string> _displayList;
	private string _selectedFriendlyName;
	private bool _sendEnabled;

	public CertificateViewModel(ILogger<CertificateViewModel> logger, IDeviceRepository deviceRepo, IFirmwareRepository firmwareRepo)
		: base(logger, deviceRepo)
	{
		_logger = logger;
		_firmwareRepo = firmwareRepo;
		_certificateObject = new CertificateFile(true);
		_certificateList = [];
		_displayList = [];
		_selectedFriendlyName = string.Empty;
	}

	public CertificateFile SelectedCertificateFile
	{
		get => _certificateObject;
		set
		{
			_certificateObject = value;
			RaisePropertyChanged(nameof(SelectedCertificateFile));
		}
	}

	public ObservableCollection<CertificateFile> CertificateList
	{
		get => _certificateList;
		set
		{
			_certificateList = value;
			RaisePropertyChanged(nameof(CertificateList));
		}
	}

	public ObservableCollection<string> DisplayList
	{
		get => _displayList;
		set
		{
			_displayList = value;
			RaisePropertyChanged(nameof(DisplayList));
		}
	}

	public string SelectedFriendlyName
	{
		get => _selectedFriendlyName;
		set
		{
			_selectedFriendlyName = value;
			SendEnabled = !string.IsNullOrEmpty(_selectedFriendlyName);
			// Matches case-insensitively and takes the first hit. A name with no match leaves
			// SelectedCertificateFile null while SendEnabled can still be true, and
			// SendToDeviceAsync then returns false.
			SelectedCertificateFile = _certificateList.Where(f => string.Equals(f.FriendlyName, value, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
			RaisePropertyChanged(nameof(SelectedFriendlyName));
		}
	}

	public bool SendEnabled
	{
		get => _sendEnabled;
		set
		{
			_sendEnabled = value;
			RaisePropertyChanged(nameof(SendEnabled));
		}
	}

	public override void Init(bool setObjects)
	{
		LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);

		base.Init(setObjects);

		if (setObjects)
		{
			// Skips subscribing a second time; without this guard a repeated Init(true) would
			// attach each handler again and run it twice per event.
			if (_initialized) return;

			_firmwareRepo.UpdateDeviceAsync += Repo_UpdateDevice;
			_firmwareRepo.StatusUpdateAsync += Repo_StatusText;
			DeviceRepo.UpdateDeviceAsync += Repo_UpdateDevice;
			DeviceRepo.StatusUpdateAsync += Repo_StatusText;
			_initialized = true;
		}
		else
		{
			if (_disposed) return;
			_firmwareRepo.UpdateDeviceAsync -= Repo_UpdateDevice;
			_firmwareRepo.StatusUpdateAsync -= Repo_StatusText;
			DeviceRepo.UpdateDeviceAsync -= Repo_UpdateDevice;
			DeviceRepo.StatusUpdateAsync -= Repo_StatusText;
			// Teardown drops the selection and empties both lists in place, so bound views see the
			// clear rather than a new collection.
			_certificateObject = null;
			_displayList.Clear();
			_certificateList.Clear();
		}
	}

	public async Task GetAsync()
	{
		string currentMethod = nameof(GetAsync);

		try
		{
			var cList = await _firmwareRepo.GetCertificateListAsync();
			// The fetch runs before anything is cleared, so a failure there leaves both lists as
			// they were. The list is refilled in place before DisplayList is rebuilt, which keeps
			// the names in the same order as the files.
			CertificateList.Clear();
			CertificateList.AddRange(cList);
			BuildDisplayList();
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
			SelectedDevice.AddError(ex, nameof(GetAsync));
		}
	}

	public void ClearSelectedCertificate()
	{
		SelectedCertificateFile = null;
	}

	protected void BuildDisplayList()
	{
		// Builds a fresh collection and assigns it once, so DisplayList raises a single change
		// instead of one per item; duplicate names are kept.
		var list = new ObservableCollection<string>();

		foreach (var certificateFile in CertificateList)
		{
			list.Add(certificateFile.FriendlyName);
		}

		DisplayList = list;
	}

	public async Task<bool> SendToDeviceAsync()
	{
		// Returns false with no status message when there is no device or no selected file.
		if (!HasSelectedDevice || SelectedCertificateFile == null) return false;
		const string currentMethod = nameof(SendToDeviceAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		try
		{
			// A file that is not local is saved through the firmware repository first. If that
			// save reports false, the user gets a status line and an alert and nothing is sent.
			if (!SelectedCertificateFile.IsLocal)
			{
				// get remote certificate to save locally before adding to the device
				if (!await _firmwareRepo.SaveRemoteCertificateFileAsync(SelectedCertificateFile))
				{
					// update status bar
					var us = string.Format(DisplayStrings.UnableToRetrieveFile, DisplayStrings.Certificate);
					await UpdateStatusAsync(us);
					await DisplayAlert(DisplayStrings.UpdateClientCertificate, us, DisplayStrings.OK);

					return false;
				}
			}

			await UpdateStatusAsync(string.Format(DisplayStrings.SendingToDevice, SelectedCertificateFile, SelectedDevice));

			// The result is the device repository's own success flag; any exception instead is
			// logged, recorded on SelectedDevice and turned into false.
			return await DeviceRepo.SendCertificateToDeviceAsync(SelectedCertificateFile);
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
			SelectedDevice.AddError(ex, nameof(SendToDeviceAsync));

			return false;
		}
	}

	/// <summary>
	/// Shared by both repositories' UpdateDeviceAsync events, so updates from either source reach
	/// the same overridable UpdateDeviceAsync.
	/// </summary>
	private async Task Repo_UpdateDevice(object sender, Models.DeviceEventArgs e)
	{
		await UpdateDeviceAsync(e.Device);
	}

	/// <summary>
	/// Virtual hook whose base version only logs the device address and yields.
	/// </summary>
	protected virtual async Task UpdateDeviceAsync(Device device)
	{
		LogDebug("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(UpdateDeviceAsync), device.IPAddress);
		await Task.Yield();
	}
}
