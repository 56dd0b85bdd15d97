/*
 * Keeps a list of FoundNetwork entries plus one selected entry, and gives sorted, bindable views
 * of them. Lookups by name, id, active gateway or address never return null: a miss yields a new
 * FoundNetwork(true) placeholder. Add, Clear and ImportVlans change the list and then raise
 * notifications for Networks and DisplayList. CreateVLan and CreateExternalNetwork turn two
 * addresses into a named range whose last octet is widened to 0–255, then pass it through Add.
 */
using Connect.Library;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.NetworkInformation;

namespace Connect.Models.Entities.ListClasses;

public sealed class AvailableNetworks : CommonBase
{
	#region Public Properties

	public ObservableCollection<FoundNetwork> Networks
	{
		// Each read builds a new collection sorted by name, so changing the returned collection
		// does not change _networks.
		get => new(_networks.OrderBy(f => f.Name));
		// The assigned value is discarded; assigning only calls RaisePropertyChanged.
		set => RaisePropertyChanged();
	}

	public string SelectedName
	{
		// When nothing is selected, this returns "" instead of the placeholder's name.
		get => _selectedNetwork.IsEmpty ? "" : _selectedNetwork.Name;
		set
		{
			// A name that is unknown or empty selects the placeholder, so this property then reads
			// "".
			_selectedNetwork = GetByName(value);
			RaisePropertyChanged();
		}
	}

	public string SelectedNetworkId
	{
		get => _selectedNetwork.IsEmpty ? "" : _selectedNetwork.Id;
		set
		{
			// The id match ignores case; an unknown id selects the placeholder.
			_selectedNetwork = GetById(value);
			RaisePropertyChanged();
		}
	}

	public bool VLANSelected
	{
		get => _selectedNetwork.IsVlan;
		set => RaisePropertyChanged();
	}

	#endregion Public Properties

	#region Properties

	public bool HasVLANs
	{
		get => _networks.Any(f => f.IsVlan);
		set => RaisePropertyChanged();
	}

	public int Count => _networks.Count;

	public List<string> DisplayList
	{
		get
		{
			var result = new List<string>();
			// Each read builds a new list of names in name order.
			foreach (var item in Networks.OrderBy(n => n.Name))
				result.Add(item.Name);
			return result;
		}
		set => RaisePropertyChanged();
	}

	public FoundNetwork SelectedNetwork => _selectedNetwork;

	/// <summary>
	/// Each read returns a new list, so later changes to _networks do not show in it.
	/// </summary>
	public List<FoundNetwork> VLans => _networks.Where(f => f.IsVlan).ToList();

    #endregion Properties

	#region Private Fields

	/// <summary>
	/// Starts as the placeholder, and Clear and every lookup fall back to a placeholder instead of
	/// null.
	/// </summary>
	private FoundNetwork _selectedNetwork;
	private readonly ObservableCollection<FoundNetwork> _networks;

	#endregion Private Fields

	#region Constructors

	public AvailableNetworks()
	{
		_selectedNetwork = new(true);
		_networks = [];
	}

	#endregion Constructors

	#region Public Methods

	public void Add(FoundNetwork item)
	{
		_networks.Add(item);
		// Only an item that makes the count 1 is selected automatically, so later adds keep the
		// current selection, and the first Add after Clear selects again.
		if (_networks.Count == 1)
			_selectedNetwork = item;

		RaisePropertyChanged(nameof(Networks));
		RaisePropertyChanged(nameof(DisplayList));
	}

	public void Clear()
	{
		_networks.Clear();
		_selectedNetwork = new(true);
		RaisePropertyChanged(nameof(Networks));
		RaisePropertyChanged(nameof(DisplayList));
	}

	public FoundNetwork GetById(string id) =>
		_networks.FirstOrDefault(f => string.Equals(f.Id, id, StringComparison.OrdinalIgnoreCase)) ?? new(true);

	public FoundNetwork GetByName(string name)
	{
		if (string.IsNullOrEmpty(name)) return new(true);
		// This returns the current selection without searching when the name matches it, ignoring
		// case.
		if (string.Equals(name, _selectedNetwork.Name, StringComparison.OrdinalIgnoreCase))
			return _selectedNetwork;
		// A trailing " *" marker is removed from the requested name before comparing, so "Office
		// *" finds a network named "Office".
		return _networks.FirstOrDefault(f =>
			string.Equals(f.Name, name.Replace(" *", string.Empty), StringComparison.OrdinalIgnoreCase)) ??
			new(true);
	}

	/// <summary>
	/// The first network with an active gateway wins, in insertion order.
	/// </summary>
	public FoundNetwork GetActive() =>
		_networks.FirstOrDefault(f => f.HasActiveGateway) ?? new(true);

	public FoundNetwork CreateVLan(IPAddress startAddress, IPAddress endAddress)
	{
		var vlan = CreateNetwork(startAddress, endAddress);
		// For example, a start of a.b.c.d gives the name "VLAN (a.b.c.xx)".
		vlan.Name = $"VLAN {vlan.Name}";
		vlan.DisplayName = vlan.Name;
		vlan.IsVlan = true;
		Add(vlan);
		return vlan;
	}

	public FoundNetwork CreateExternalNetwork(IPAddress startAddress, IPAddress endAddress)
	{
		var vlan = CreateNetwork(startAddress, endAddress);
		vlan.Name = $"{DisplayStrings.External} {vlan.Name}";
		vlan.DisplayName = vlan.Name;
		vlan.IsExternal = true;
		Add(vlan);
		return vlan;
	}

	private static FoundNetwork CreateNetwork(IPAddress startAddress, IPAddress endAddress)
	{
		var bytes = startAddress.GetAddressBytes();
		var bytes2 = endAddress.GetAddressBytes();
		// ReferenceEquals matches only the IPAddress.None instance itself. In that case the end is
		// taken from the start, which gives a single block.
		if (ReferenceEquals(endAddress, IPAddress.None)) bytes2 = startAddress.GetAddressBytes();
		// For example, start a.b.c.d and end a.b.c.e give the range a.b.c.0 to a.b.c.255.
		bytes[3] = 0;
		var start = new IPAddress(bytes);
		bytes2[3] = 255;
		var end = new IPAddress(bytes2);
		var name = $"({bytes[0]}.{bytes[1]}.{bytes[2]}.xx)";
		// If the first three octets differ, the name shows the full widened range instead of the
		// ".xx" form.
		if (bytes[0] != bytes2[0] || bytes[1] != bytes2[1] || bytes[2] != bytes2[2]) name = $"({start} - {end})";
		return new()
		{
			Name = name,
			Id = Guid.NewGuid().ToString(),
			StartIPAddress = start,
			EndIPAddress = end
		};
	}

	public void ImportVlans(List<FoundNetwork> newVlans)
	{
		// Imported entries never change the selection. The id check is exact and case-sensitive,
		// unlike GetById. A repeated id within newVlans is added once, because each check runs
		// against the list that already holds earlier additions.
		if (newVlans.Count == 0) return;
		var changed = false;
		foreach (var vlan in newVlans)
			if (!_networks.Any(f => f.Id == vlan.Id))
			{
				changed = true;
				_networks.Add(vlan);
			}

		// Notifications are raised only when at least one entry was added.
		if (!changed) return;
		RaisePropertyChanged(nameof(Networks));
		RaisePropertyChanged(nameof(DisplayList));
	}

	public bool InRange(IPAddress address)
	{
		// This is false for the IPAddress.None instance, or when no network is selected.
		if (ReferenceEquals(address, IPAddress.None)) return false;
		if (_selectedNetwork.IsEmpty) return false;
		return _selectedNetwork.IsInRange(address);
	}

	/// <summary>
	///     Returns the network that has this ip inside its range (start-end)
	/// </summary>
	public FoundNetwork FindAssociatedNetwork(IPAddress address)
	{
		// When ranges overlap, the network added earliest wins.
		foreach (var network in _networks)
			if (network.IsInRange(address))
				return network;
		return new(true);
	}

	/// <summary>
	///     Returns the network that has this ip inside its range (start-end)
	/// </summary>
	public FoundNetwork FindAssociatedNetwork(string address) => FindAssociatedNetwork(IPAddress.Parse(address));

    #endregion Public Methods
}
