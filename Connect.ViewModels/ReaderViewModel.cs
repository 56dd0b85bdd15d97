/*
 * Loads a device's reader configuration (reader type and baud rate), offers it for editing and
 * writes changes back to the device. GetAsync fills the choice lists and reads point 1 as a
 * DriverPoint. It makes sure the point at that driver point's CRI number is cached on the selected
 * device, then copies its values into both the selected and the initial fields. SendEnabled
 * compares the selections against those initial values. SendToDeviceAsync writes to the CRI and
 * CRO point numbers that GetAsync recorded; before GetAsync runs, both numbers are zero.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Connect.Models.REST.Points;
using Connect.Models.Enums;

namespace Connect.ViewModels;


public class ReaderViewModel : ViewModelDeviceBase
{
	ILogger<ReaderViewModel> _logger;
	private ObservableCollection<string> _displayList;
	private ObservableCollection<string> _baudRateList;
	private string _selectedReader;
	private string _selectedBaudRate;
	/// <summary>
	/// Point numbers taken from the driver point's CRI and CRO fields in GetAsync;
	/// SendToDeviceAsync writes both points.
	/// </summary>
	private int _cri;
	private int _cro;
	/// <summary>
	/// Values loaded by GetAsync; SendEnabled compares the current selections against them.
	/// </summary>
	private string _initialReader;
	private string _initialBaudRate;

	public ReaderViewModel(ILogger<ReaderViewModel> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
	{
		_logger = logger;
		_displayList = [];
		_baudRateList = [];
		_selectedReader = string.Empty;
		_selectedBaudRate = string.Empty;
		_initialReader = string.Empty;
		_initialBaudRate = string.Empty;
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
	public ObservableCollection<string> BaudRateList
	{
		get => _baudRateList;
		set
		{
			_baudRateList = value;
			RaisePropertyChanged(nameof(BaudRateList));
		}
	}
	/// <summary>
	/// BaudVisible and SendEnabled are both computed from this value, so their notifications are
	/// raised here too.
	/// </summary>
	public string SelectedReader
	{
		get => _selectedReader;
		set
		{
			_selectedReader = value;
			RaisePropertyChanged(nameof(SelectedReader));
			RaisePropertyChanged(nameof(BaudVisible));
			RaisePropertyChanged(nameof(SendEnabled));
		}
	}
	public string SelectedBaudRate
	{
		get => _selectedBaudRate;
		set
		{
			_selectedBaudRate = value;
			RaisePropertyChanged(nameof(SelectedBaudRate));
			RaisePropertyChanged(nameof(SendEnabled));
		}
	}
	/// <summary>
	/// True only for the exact string "OSDP"; the setter stores nothing and only raises a
	/// notification.
	/// </summary>
	public bool BaudVisible
	{
		get => SelectedReader == "OSDP";
		set => RaisePropertyChanged(nameof(BaudVisible));
	}
	/// <summary>
	/// True when either selection differs from the loaded value, ignoring case. For example, loaded
	/// Wiegand/9600 and a choice of OSDP enables sending; switching back to "wiegand" disables it
	/// again.
	/// </summary>
	public bool SendEnabled
	{
		get => !string.Equals(_initialReader, _selectedReader, StringComparison.OrdinalIgnoreCase) ||
!string.Equals(_initialBaudRate, _selectedBaudRate, StringComparison.OrdinalIgnoreCase); // For case-insensitive comparison
		set => RaisePropertyChanged(nameof(SendEnabled));
	}

	/// <summary>
	/// Init(true) subscribes to repository status events and Init(false) removes the handler unless
	/// already disposed; calling Init(true) twice would add the handler twice.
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
			// Runs first so the BaudRateList lookup below has entries to match against.
			BuildDisplayLists();

			// Get the DriverPoint
			DriverPoint idPoint;
			// With points already cached, point 1 comes from the engine and only its CRI point is
			// fetched if missing; the CRO point is then left for SendToDeviceAsync to load.
			if (SelectedDevice.HasPoints)
			{
				idPoint = (DriverPoint)SelectedDevice.PointEngine.GetPoint(1);
				if (SelectedDevice.PointEngine.GetPoint(idPoint.CRI).IsEmpty)
				{
					var p = await DeviceRepo.GetPointAsync(idPoint.CRI);
					if (!p.IsEmpty)
						SelectedDevice.AddPoint(p);
				}
			}
			else
			{
				// Without cached points, point 1 is read from the device; an empty result sets a
				// failure status and returns, leaving every field unchanged.
				idPoint = (DriverPoint)(await DeviceRepo.GetPointAsync(1));
				if (idPoint.IsEmpty)
				{
					SelectedDevice.StatusText = DisplayStrings.PointEngineFailure;
					LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to read the IDCDRIVER Point");
					return;
				}
				else
				{
					SelectedDevice.AddPoint(idPoint);
					var pCriPoint = await DeviceRepo.GetPointAsync(idPoint.CRI);
					if (!pCriPoint.IsEmpty)
						SelectedDevice.AddPoint(pCriPoint);
					var pCroPoint = await DeviceRepo.GetPointAsync(idPoint.CRO);
					if (!pCroPoint.IsEmpty)
						SelectedDevice.AddPoint(pCroPoint);
					SelectedDevice.UpdatePointEngineAndInputs();
				}
			}
			// Any exception here, such as a failed cast, is caught and logged below, and the
			// selections keep their previous values.
			var pPoint = (ReaderPoint)SelectedDevice.PointEngine.GetPoint(idPoint.CRI);
			if (pPoint.IsEmpty)
			{
				var p = await DeviceRepo.GetPointAsync(idPoint.CRI);
				if (!p.IsEmpty)
					SelectedDevice.AddPoint(p);
			}
			pPoint = (ReaderPoint)SelectedDevice.PointEngine.GetPoint(idPoint.CRI); // Always Get again from the SubModel

			_cri = idPoint.CRI;
			_cro = idPoint.CRO;
			// The stored integer becomes the ReaderType name; an integer with no enum member
			// yields its digits, which match nothing in DisplayList.
			SelectedReader = _initialReader = ((ReaderType)pPoint.ReaderType).ToString();
			// The baud rate falls back to "9600" when it is not in the list. For example, 19200
			// gives "19200", while 1200 gives "9600".
			var i = pPoint.BaudRate.ToString();
			if (!BaudRateList.Contains(i))
			{
				i = pPoint.BaudRate.ToString();
				if (!BaudRateList.Contains(i))
				{
					i = "9600";
				}
			}
			// The chained assignment stores the initial value before the setter raises
			// SendEnabled, so sending starts disabled after a load.
			SelectedBaudRate = _initialBaudRate = i;
			RaisePropertyChanged(nameof(BaudVisible));
			await Task.Yield();
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
		}
	}
	/// <summary>
	/// Sets reader type and baud rate on both the CRI and CRO points, then writes them in one call;
	/// the baud rate stays 0 unless OSDP is selected.
	/// </summary>
	public async Task<bool> SendToDeviceAsync()
	{
		var currentMethod = nameof(SendToDeviceAsync);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		try
		{
			uint baudRate = 0;
			if (SelectedReader == "OSDP")
			{
				// Throws on an empty or non-numeric selection; the catch turns this into a false
				// result.
				baudRate = uint.Parse(SelectedBaudRate);
			}

			// Read the Points if they are not yet in the device
			var pPoint = new ReaderPoint();
			if (SelectedDevice.PointEngine.GetPoint(_cri).IsEmpty)
			{
				pPoint = (ReaderPoint)await DeviceRepo.GetPointAsync(_cri);
				if (!pPoint.IsEmpty)
					SelectedDevice.AddPoint(pPoint);
			}

			// Setup the Point to send
			pPoint = (ReaderPoint)SelectedDevice.PointEngine.GetPoint(_cri);
			// Enum.Parse is case-sensitive and throws for a name that is not a ReaderType member.
			pPoint.ReaderType = (int)Enum.Parse<ReaderType>(SelectedReader);
			pPoint.BaudRate = baudRate;
			// The list starts with the CRI point; the CRO point is appended below.
			var pointsToWrite = new List<Models.REST.Interfaces.IBasePoint>([pPoint]);

			// Read the Points if they are not yet in the device
			if (SelectedDevice.PointEngine.GetPoint(_cro).IsEmpty)
			{
				pPoint = (ReaderPoint)await DeviceRepo.GetPointAsync(_cro);
				if (!pPoint.IsEmpty)
					SelectedDevice.AddPoint(pPoint);
			}

			// Setup the Point to send
			pPoint = (ReaderPoint)SelectedDevice.PointEngine.GetPoint(_cro);
			pPoint.ReaderType = (int)Enum.Parse<ReaderType>(SelectedReader);
			pPoint.BaudRate = baudRate;
			pointsToWrite.Add(pPoint);

			// Write the Points to the device
			if (!await DeviceRepo.AddPoints(pointsToWrite))
			{
				// The status message set here is later cleared by the base class's timeout.
				StatusText = DisplayStrings.ReaderWriteFailure;
				return false;
			}
			StatusText = DisplayStrings.ReaderWriteSuccess;
			return true;
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
			return false;
		}
	}
	/// <summary>
	/// Each list is filled only while empty, so repeated loads keep the existing collections and
	/// any bindings to them; assigning through the properties raises change notifications.
	/// </summary>
	protected void BuildDisplayLists()
	{
		var currentMethod = nameof(BuildDisplayLists);
		LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
		try
		{
			if (!_displayList.Any())
			{
				DisplayList = [
					"Wiegand",
					"OSDP"
					];
			}
			if (!_baudRateList.Any())
			{
				BaudRateList = [
					"4800",
					"9600",
					"14400",
					"19200",
					"28800",
					"38400",
					"57600",
					"115200",
					"230400"
					];
			}
		}
		catch (Exception ex)
		{
			LogException(_logger, currentMethod, SelectedDevice, ex);
		}
	}
}
