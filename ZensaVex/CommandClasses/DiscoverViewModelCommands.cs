/*
 * Wires the discovery screen's bindable commands to async handlers that validate user-entered IP
 * ranges, select or create the matching network in the repository's available-networks list, save
 * settings and navigate through Shell. Init must run with setObjects true before the commands
 * exist, and each command is built once and reused on later calls. A discovery request runs from
 * ValidateDiscoverInputAsync into DiscoverAsync, which saves and then routes to the device list.
 * VLAN editing runs through EditVLANAsync to the editor page, then SaveVLANAsync, which checks
 * EditNetwork with ValidateNetworkAsync before updating and going back.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories;
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;

namespace ZensaVex.CommandClasses;

/// <summary>
/// The address, network, repository and alert members used here are not declared in this class, so
/// they come from DiscoverViewModel.
/// </summary>
public sealed class DiscoverViewModelCommands : DiscoverViewModel, IDiscoverViewModelCommands
{
    /// <summary>
    /// Each command has a public setter, and Init only fills a command that is still null, so a
    /// command assigned from outside is kept.
    /// </summary>
    public ICommand DiscoverCommand { get; set; }
    public ICommand TapNetworkCommand { get; set; }
    public ICommand ClearRememberedDevicesCommand { get; set; }
    public ICommand EditCommand { get; set; }
    public ICommand ViewNodesCommand { get; set; }
    public ICommand SaveCommand { get; set; }
    public ICommand BackCommand { get; set; }

    private ILogger<DiscoverViewModelCommands> _logger;

    /// <summary>
    /// The logger is also kept in a field because LogException takes it as an argument.
    /// </summary>
    public DiscoverViewModelCommands(ILogger<DiscoverViewModelCommands> logger, IDeviceRepository repo) : base(logger, repo)
    {
        _logger = logger;
    }

    public override void Init(bool setObjects)
    {
        // Base initialisation runs whatever setObjects is; commands are only created when it is
        // true.
        base.Init(setObjects);

        if (setObjects)
        {
            // The null checks make repeated Init calls reuse the instances a view may already be
            // bound to.
            if (DiscoverCommand == null)
            {
                // The canExecute delegate always returns true, so the command never disables its
                // control. The async lambda becomes a plain Action, so Execute returns at the
                // first await.
                Command command = new(async () => await ValidateDiscoverInputAsync(), () => true);

                DiscoverCommand = command;
            }

            if (TapNetworkCommand == null)
            {
                // The generic command passes the bound CommandParameter through as the network id.
                Command<string> command = new(async id => await TapNetworkAsync(id), id => true);

                TapNetworkCommand = command;
            }

            if (ClearRememberedDevicesCommand == null)
            {
                Command command = new(async () => await ClearRememberedDevicesAsync(), () => true);

                ClearRememberedDevicesCommand = command;
            }

            if (ViewNodesCommand == null)
            {
                Command command = new(async () => await ViewNodes(), () => true);

                ViewNodesCommand = command;
            }

            if (BackCommand == null)
            {
                Command command = new(async () => await GoBack(), () => true);

                BackCommand = command;
            }

            if (SaveCommand == null)
            {
                Command command = new(async () => await SaveVLANAsync(), () => true);

                SaveCommand = command;
            }

            if (EditCommand == null)
            {
                Command command = new(async () => await EditVLANAsync(), () => true);

                EditCommand = command;
            }
        }
    }

    /// <summary>
    /// Pushes the nodes page relative to the current route. A navigation failure is logged and
    /// shown with the exception message appended to the alert text.
    /// </summary>
    private async Task ViewNodes()
    {
        string targetRoute = nameof(Views.NetworkNodesView);

        try
        {
            await Shell.Current.GoToAsync(targetRoute);
        }
        catch (Exception ex)
        {
            LogException(_logger, nameof(ViewNodes), $"Failed to navigate to {targetRoute}", ex);

            await DisplayAlert(Connect.Library.DisplayStrings.Error, $"{string.Format(Connect.Library.DisplayStrings.UnableToNavigate, Connect.Library.DisplayStrings.PageTitle_NetworkNodes)} {ex.Message}", Connect.Library.DisplayStrings.OK);
        }
    }

    /// <summary>
    /// Checks EditNetwork in a fixed order: name, then start address (present, valid, not Any or
    /// None), then the same for the end address. Returns false at the first failure after
    /// LogAndDisplay. It contains no await, so it completes synchronously.
    /// </summary>
    private async Task<bool> ValidateNetworkAsync()
    {
        string title = Connect.Library.DisplayStrings.EditVLAN;

        string currentMethod = nameof(ValidateNetworkAsync);

        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        string value = string.Empty;
        string message = string.Empty;

        // value holds the display label of the field being checked, and it is inserted into
        // whichever message is built next.
        value = Connect.Library.DisplayStrings.Name;

        if (string.IsNullOrEmpty(EditNetwork.Name))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueCannotBeBlank, value);

            LogAndDisplay(currentMethod, message, title);

            return false;
        }

        value = Connect.Library.DisplayStrings.StartAddress;

        if (string.IsNullOrEmpty(EditNetwork.StartAddress))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueCannotBeBlank, value);

            LogAndDisplay(currentMethod, message, title);

            return false;
        }

        if (!Connect.Library.Global.ValidateIPAddress(EditNetwork.StartAddress))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueNotAValidIPAddress, value);

            LogAndDisplay(currentMethod, message, title);

            return false;
        }

        // Parse is only reached after ValidateIPAddress has accepted the string.
        IPAddress startAddress = IPAddress.Parse(EditNetwork.StartAddress);

        if (IPAddress.Any.Equals(startAddress) || IPAddress.None.Equals(startAddress))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueNotAValidIPAddress, value);

            LogAndDisplay(currentMethod, message, title);

            return false;
        }

        value = Connect.Library.DisplayStrings.EndAddress;

        if (string.IsNullOrEmpty(EditNetwork.EndAddress))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueCannotBeBlank, value);

            LogAndDisplay(currentMethod, message, title);

            return false;
        }

        if (!Connect.Library.Global.ValidateIPAddress(EditNetwork.EndAddress))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueNotAValidIPAddress, value);

            LogAndDisplay(currentMethod, message, title);

            return false;
        }

        IPAddress endAddress = IPAddress.Parse(EditNetwork.EndAddress);

        if (IPAddress.Any.Equals(endAddress) || IPAddress.None.Equals(endAddress))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueNotAValidIPAddress, value);

            LogAndDisplay(currentMethod, message, title);

            return false;
        }

        // When CompareTo reports that the start comes after the end, the two strings on
        // EditNetwork are swapped rather than rejected, and validation still succeeds.
        if(startAddress.CompareTo(endAddress) > 0)
        {
            (EditNetwork.EndAddress, EditNetwork.StartAddress) = (EditNetwork.StartAddress, EditNetwork.EndAddress);
        }

        return true;
    }

    private async Task ValidateDiscoverInputAsync()
    {
        string title = Connect.Library.DisplayStrings.Discover;

        string currentMethod = nameof(ValidateDiscoverInputAsync);

        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        string value = string.Empty;
        string message = string.Empty;

        // Remembered-devices-only mode skips all address checks and goes straight to discovery.
        if (OnlyRememberedDevices)
        {
            await DiscoverAsync();
            return;
        }

        if (string.IsNullOrEmpty(StartAddress) && !string.IsNullOrEmpty(EndAddress))
        {
            StartAddress = EndAddress;
            EndAddress = string.Empty;
        }

        value = Connect.Library.DisplayStrings.StartAddress;

        if (string.IsNullOrEmpty(StartAddress))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueCannotBeBlank, value);

            LogAndDisplay(currentMethod, message, title);

            return;
        }

        if (!Connect.Library.Global.ValidateIPAddress(StartAddress))
        {
            message = string.Format(Connect.Library.DisplayStrings.ValueNotAValidIPAddress, value);

            LogAndDisplay(currentMethod, message, title);

            return;
        }

        IPAddress startAddress = IPAddress.Parse(StartAddress);

        // IPAddress.None marks that no end address was entered.
        IPAddress endAddress = IPAddress.None;

        value = Connect.Library.DisplayStrings.EndAddress;

        if (!string.IsNullOrEmpty(EndAddress))
        {
            if (!Connect.Library.Global.ValidateIPAddress(EndAddress))
            {
                message = string.Format(Connect.Library.DisplayStrings.ValueNotAValidIPAddress, value);

                LogAndDisplay(currentMethod, message, title);

                return;
            }

            endAddress = IPAddress.Parse(EndAddress);
        }

        bool hasEndAddress = !ReferenceEquals(endAddress, IPAddress.None);

        // Both the bound strings and the parsed values are swapped, so the later checks and the
        // fields on screen agree.
        if(hasEndAddress && startAddress.CompareTo(endAddress) > 0)
        {
            //switch the two around
            (EndAddress, StartAddress) = (StartAddress, EndAddress);
            (endAddress, startAddress) = (startAddress, endAddress);

        }

        FoundNetwork selectedNetwork = _repo.AvailableNetworks.SelectedNetwork;

        bool isInSelectedNetworkStart = selectedNetwork.IsInRange(startAddress);
        // A missing end address counts as in range, so only a start address is then tested against
        // the network.
        bool isInSelectedNetworkEnd = ReferenceEquals(endAddress, IPAddress.None) || selectedNetwork.IsInRange(endAddress);

        // The end address is only tested against the selected network when the start lies in it. A
        // start outside the network goes on to the network search below.
        if (isInSelectedNetworkStart)
        {
            if(hasEndAddress && !isInSelectedNetworkEnd)
            {
                message = string.Format(Connect.Library.DisplayStrings.ValueNotInNetwork, Connect.Library.DisplayStrings.EndAddress, selectedNetwork.Name, selectedNetwork.StartAddress, selectedNetwork.EndAddress);

                LogAndDisplay(currentMethod, message, title);

                return;
            }
        }

        if(hasEndAddress)
        {
            byte[] networkAddressStart = startAddress.GetAddressBytes();

            byte[] networkAddressEnd = endAddress.GetAddressBytes();

            if (networkAddressStart[0] != networkAddressEnd[0] || networkAddressStart[1] != networkAddressEnd[1])
            {
                string ipbase = $"{networkAddressStart[0]}.{networkAddressStart[1]}";

                message = string.Format(Connect.Library.DisplayStrings.InvalidIPRange, ipbase);

                LogAndDisplay(currentMethod, message, title);

                return;
            }
        }

        // The start already lies in the selected network, so discovery runs without changing the
        // selection.
        if(isInSelectedNetworkStart)
        {
            await DiscoverAsync();
            return;
        }

        bool isInExistingNetwork = false;

        // The first network whose range contains the start becomes the selection, and the break
        // means any later match is ignored.
        foreach (FoundNetwork network in _repo.AvailableNetworks.Networks)
        {
            if(network.IsInRange(startAddress))
            {
                _repo.AvailableNetworks.SelectedName = network.Name;

                NetworkId = network.Id;

                SetSelectedNetworkName(network.Name);

                isInExistingNetwork = true;

                break;
            }
        }

        // No known network contains the start, so a new one is created: external for a public
        // start address, VLAN for a private one. The display list is then rebuilt so it includes
        // the new network before it is selected.
        if(!isInExistingNetwork)
        {
            FoundNetwork network = !FoundNetwork.IsPrivateIP(startAddress) ? _repo.AvailableNetworks.CreateExternalNetwork(startAddress, endAddress) : _repo.AvailableNetworks.CreateVLan(startAddress, endAddress);

            BuildDisplayList();

            SetSelectedNetworkName(network.Name);

            NetworkId = network.Id;

            // The start text is replaced with the parsed address's string form.
            StartAddress = startAddress.ToString();

            if(hasEndAddress)
            {
                EndAddress = EndAddress.ToString();
            }
        }

        // Both the matched-network path and the new-network path end in discovery here.
        await DiscoverAsync();
    }

    /// <summary>
    /// Saves the current settings, makes the list tab visible and the current tab hidden if a
    /// TabVisible callback is set, then navigates to the device list. Any failure hides both tabs
    /// and shows an alert.
    /// </summary>
    private async Task DiscoverAsync()
    {
        string currentMethod = nameof(DiscoverAsync);

        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            await SaveAsync();

            if (Global.TabVisible != null)
            {
                Global.TabVisible("List", true);
                Global.TabVisible("Current", false);

                // The method yields once after changing the tabs and before navigating.
                await Task.Yield();
            }

            // The flag is passed to the device list page as a navigation query parameter.
            ShellNavigationQueryParameters parms = new ShellNavigationQueryParameters()
            {
                { "discoveryParameters", "true" }
            };

            // The "//" prefix makes this an absolute Shell route rather than a push onto the
            // current stack.
            await Shell.Current.GoToAsync($"//{nameof(Views.DeviceListView)}", parms);
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);

            if (Global.TabVisible != null)
            {
                Global.TabVisible("List", false);
                Global.TabVisible("Current", false);
            }

            await DisplayAlert(Connect.Library.DisplayStrings.Discover, Connect.Library.DisplayStrings.SearchCriticalError, Connect.Library.DisplayStrings.OK);
        }
    }

    /// <summary>
    /// The method yields first, so it always completes asynchronously. An empty id, or an id whose
    /// network reports IsEmpty, leaves the selection unchanged.
    /// </summary>
    public async Task TapNetworkAsync(string id)
    {
        await Task.Yield();

        LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(TapNetworkAsync), id);

        if (string.IsNullOrEmpty(id))
        {
            return;
        }

        FoundNetwork network = _repo.AvailableNetworks.GetById(id);

        if(network.IsEmpty)
        {
            return;
        }

        _repo.AvailableNetworks.SelectedName = network.Name;

        NetworkId = network.Id;

        // This path sets SelectedNetworkName directly, while the discovery path calls
        // SetSelectedNetworkName.
        SelectedNetworkName = network.Name;
    }

    /// <summary>
    /// The three remembered-device flags are cleared only after the file is cleared successfully,
    /// so a failure leaves the toggles as they were and shows an error alert instead.
    /// </summary>
    private async Task ClearRememberedDevicesAsync()
    {
        string currentMethod = nameof(ClearRememberedDevicesAsync);

        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            await _repo.ClearRememberedDeviceFileAsync();

            HasRememberedDevices = false;

            OnlyRememberedDevices = false;

            IncludeRememberedDevices = false;

            await DisplayAlert(Connect.Library.DisplayStrings.RememberedDevices, Connect.Library.DisplayStrings.RememberedDevicesCleared, Connect.Library.DisplayStrings.OK);
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);

            await DisplayAlert(Connect.Library.DisplayStrings.RememberedDevices, Connect.Library.DisplayStrings.RememberedDevicesClearError, Connect.Library.DisplayStrings.OK);
        }
    }

    /// <summary>
    /// A failed validation leaves the user on the editor. Otherwise the network is updated and the
    /// page goes back; exceptions from either step are not caught here.
    /// </summary>
    private async Task SaveVLANAsync()
    {
        if(!await ValidateNetworkAsync())
        {
            return;
        }

        await UpdateVLANAsync();

        await GoBack();
    }

    private async Task EditVLANAsync()
    {
        string currentMethod = nameof(EditVLANAsync);

        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        // SaveAsync runs outside the try, so a failure while saving is not handled by the alert
        // below.
        await SaveAsync();

        try
        {
            // The selected network's id is passed under the key "deviceIdentifier".
            ShellNavigationQueryParameters parms = new ShellNavigationQueryParameters()
            {
                { "deviceIdentifier", _repo.AvailableNetworks.SelectedNetworkId }
            };

            await Shell.Current.GoToAsync(nameof(Views.EditVLANView), parms);
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);

            await DisplayAlert(Connect.Library.DisplayStrings.Error, ex.Message, Connect.Library.DisplayStrings.OK);
        }
    }
}
