/*
 * Adds the search screen's commands on top of SearchViewModel. Init creates four commands, and the
 * search command runs ValidateInputAsync. That method checks the start and end addresses against
 * each other and against the selected address family, then calls SearchAsync. SearchAsync saves
 * the search data, switches tabs and navigates to the device list, passing the criteria as a JSON
 * query parameter. Other commands fill the address fields from a tapped address family, clear the
 * remembered-devices file through the device repository, or open the log page, and the methods
 * share the inherited SearchData object.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Library;
using RENLABEX.DataLayer.Interfaces;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using RENLABEX.ViewModelLayer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls;

using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace ZensaVex.CommandClasses;

/// <summary>
/// Contains all of the commands to manipulate SearchViewModel data.
/// </summary>
public class SearchViewModelCommands : SearchViewModel, Interfaces.ISearchViewModelCommands, Interfaces.IBaseViewModelCommands
{
    #region Private Members

    /// <summary>
    /// Used for the structured entry and error logs written by each command method.
    /// </summary>
    private ILogger<SearchViewModelCommands> _logger;
    /// <summary>
    /// Used only by ClearRememberedDevicesAsync, which does nothing when this is null.
    /// </summary>
    private readonly IDeviceRepository _deviceRepository;

    #endregion

    #region Public Properties

    /// <summary>
    /// The search command runs ValidateInputAsync rather than SearchAsync, so every search from the
    /// UI passes validation first.
    /// </summary>
    public ICommand SearchCommand { get; set; }
    public ICommand TapNetworkCommand { get; set; }
    public ICommand ClearRememberedDevicesCommand { get; set; }
    public ICommand ViewLogCommand { get; set; }

    #endregion

    #region Public Methods

    /// <summary>
    /// Initialize the command viewmodel, and define the action for each command.
    /// </summary>
    /// <param name="setObjects"></param>
    public override void Init(bool setObjects)
    {
        // First, initialize the base viewmodel.
        base.Init(setObjects);

        // Initialize all of the command actions. Each lambda function that includes "async ()" is an asynchronous function.
        if (setObjects)
        {
            // The ??= operators keep commands that already exist, so calling Init(true) again does
            // not replace commands that bindings already hold.
            SearchCommand ??= new Command(async () => await ValidateInputAsync(), () => true);
            TapNetworkCommand ??= new Command<string>(async id => await TapNetworkAsync(id), id => true);
            ClearRememberedDevicesCommand ??= new Command(async () => await ClearRememberedDevicesAsync(), () => true);
            ViewLogCommand ??= new Command(async () => await ViewLog(), () => true);
        }
        else
        {
            // Each of these items is a property defined above.
            SearchCommand = null;
            // Init(false) drops all four commands, so they must be recreated by a later Init(true)
            // before the UI can use them.
            TapNetworkCommand = null;
            ClearRememberedDevicesCommand = null;
            ViewLogCommand = null;
        }
    }

    /// <summary>
    /// Only delegates to the base implementation; it satisfies the interface's GetAsync, which
    /// declares the SearchData return type.
    /// </summary>
    public override async Task<SearchData> GetAsync()
    {
        return await base.GetAsync();
    }

    /// <summary>
    /// This function displays the LogView content directly within the MainPage.
    /// </summary>
    /// <returns></returns>
    public async Task ViewLog()
    {
        try
        {
            // Navigate to the LogView.
            await Shell.Current.GoToAsync(nameof(LogView));
        }
        catch (Exception ex)
        {
            // A failed navigation is logged and reported in an alert instead of being rethrown, so
            // the command's async lambda never faults.
            _logger.LogError(ex, "Failed to navigate to LogView");
            await DisplayAlert("Error", $"Unable to navigate to the logs page. {ex.Message}", "OK");
        }
    }

    /// <summary>
    /// This is the number one function. This function reads all of the discovered devices.
    /// </summary>
    /// <returns></returns>
    public async Task ValidateInputAsync()
    {
       var title = DisplayStrings.Discover;
        var currentMethod = "ValidateInputAsync";
        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        //  Return if there is no data!
        if (SearchData == null)
        {
            return;
        }

        // The address checks below run only when the search is not limited to remembered devices;
        // otherwise control goes straight to the entire-network prompt and the search.
        var requiredValue = string.Empty;
        var message = string.Empty;
        if (!SearchData.OnlyRememberedDevices)
        {
            requiredValue = DisplayStrings.StartAddress;
            if (string.IsNullOrEmpty(SearchData.StartAddress))
            {
                message = string.Format(DisplayStrings.ValueCannotBeBlank, requiredValue);
                LogAndDisplay(currentMethod, message, title);
                return;
            }

            // Each failed check logs and shows one message and then returns, so the user sees only
            // the first problem found and no search starts.
            if (!Global.ValidateIPAddress(SearchData.StartAddress))
            {
                message = string.Format(DisplayStrings.ValueNotAValidIPAddress, requiredValue);
                LogAndDisplay(currentMethod, message, title);
                return;
            }

            var startAddress = IPAddress.Parse(SearchData.StartAddress!);
            IPAddress? endAddress = null;
            
            // EndAddress is optional: when it is blank, endAddress stays null and the order and
            // same-prefix checks below are skipped.
            requiredValue = DisplayStrings.EndAddress;
            if (!string.IsNullOrEmpty(SearchData.EndAddress))
            {
                if (!Global.ValidateIPAddress(SearchData.EndAddress))
                {
                    message = string.Format(DisplayStrings.ValueNotAValidIPAddress, requiredValue);
                    LogAndDisplay(currentMethod, message, title);
                    return;
                }

                endAddress = IPAddress.Parse(SearchData.EndAddress);
            }

            // Rejects a reversed range using the ordering that CompareTo defines; equal start and
            // end addresses pass.
            if (endAddress != null && startAddress.CompareTo(endAddress) > 0)
            {
                message = string.Format(DisplayStrings.ValueStartGreaterThanEnd, DisplayStrings.EndAddress, DisplayStrings.StartAddress);
                LogAndDisplay(currentMethod, message, title);
                return;
            }
            
            // A selected family name with no match in AddressFamilies leaves family null, which
            // falls through to the same-prefix check in the else branch.
            var family = SearchData.SelectedFamily != null 
                ? SearchData.AddressFamilies.FirstOrDefault(f => f.Name == SearchData.SelectedFamily)
                : null;

            if (family != null)
            {
                var familyStart = IPAddress.Parse(family.StartAddress);
                var familyEnd = IPAddress.Parse(family.EndAddress);

                if (!IsInRange(startAddress, familyStart, familyEnd))
                {
                    message = string.Format( DisplayStrings.ValueNotInNetworkFamily,
                                             DisplayStrings.StartAddress,
                                             family.Name,
                                             family.StartAddress,
                                             family.EndAddress);
                    LogAndDisplay(currentMethod, message, title);
                    return;
                }
                // The string test works here because a non-empty EndAddress has already been
                // validated and parsed into endAddress above.
                if (!string.IsNullOrEmpty(SearchData.EndAddress) && !IsInRange(endAddress, familyStart, familyEnd))
                {
                    message = string.Format(DisplayStrings.ValueNotInNetworkFamily,
                                            DisplayStrings.EndAddress,
                                            family.Name,
                                            family.StartAddress,
                                            family.EndAddress);
                    LogAndDisplay(currentMethod, message, title);
                    return;
                }
            }
            else
            {
                if (endAddress != null)
                {
                    var startBytes = startAddress.GetAddressBytes();
                    var endBytes = endAddress.GetAddressBytes();
                    if (startBytes[0] != endBytes[0] || startBytes[1] != endBytes[1])
                    {
                        var firstTwo = $"{startBytes[0]}.{startBytes[1]}";

                        message = string.Format(DisplayStrings.InvalidIPRange, firstTwo);
                        LogAndDisplay(currentMethod, message, title);
                        return;
                    }
                }
            }
        }

        #region Search Entire Network

        if (SearchData.DoSearchEntireNetwork)
        {
            // Declining the prompt only clears DoSearchEntireNetwork; the search below still runs
            // with the entered range.
            if (!await DisplayAlert(DisplayStrings.SearchEntireNetwork, DisplayStrings.SearchEntireNetworkPrompt, DisplayStrings.OK, DisplayStrings.Cancel))
            {
                SearchData.DoSearchEntireNetwork = false;
            }
        }

        #endregion

        await SearchAsync();
    }

    /// <summary>
    /// This function checks to see if the IP Address falls between the start and end values.
    /// </summary>
    /// <param name="checkAddress"></param>
    /// <param name="startAddress"></param>
    /// <param name="endAddress"></param>
    /// <returns></returns>
    static bool IsInRange(IPAddress? checkAddress, IPAddress startAddress, IPAddress endAddress)
    {
        if (checkAddress == null)
        {
            return false;
        }

        // Both bounds are inclusive: an address equal to startAddress or endAddress counts as in
        // range, and a null address is always out of range.
        return checkAddress.CompareTo(startAddress) >= 0 && !(checkAddress.CompareTo(endAddress) > 0);
    }
    /// <summary>
    /// Start the search by showing the devices list screen.
    /// </summary>
    /// <returns></returns>
    public async Task SearchAsync()
    {
        var currentMethod = "SearchAsync";
        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            // The search data is saved before navigation, so the device list works from the values
            // just validated.
            await SaveAsync();

            if (Global.TabVisible != null)
            {
                Global.TabVisible.Invoke(DisplayStrings.List, true);
                Global.TabVisible.Invoke(DisplayStrings.Current, false);

                // Yields once after the tab changes, so other work queued on the current context
                // can run before navigation starts.
                await Task.Yield();
            }
            
            // The criteria travel to the device list as a JSON string under the "searchInfo" query
            // key, serialized with Global.SimplifiedOptions; the receiving page must read that
            // same key.
            var searchInfo = new SearchInfo(SearchData);
            var parameters = new ShellNavigationQueryParameters
            {
                { "searchInfo", JsonSerializer.Serialize(searchInfo, Global.SimplifiedOptions) }
            };

            await Shell.Current.GoToAsync("//DeviceListView", parameters);
        }
        catch (Exception ex)
        {
            if (SearchData != null)
            {
                // Resets the in-progress flag and hides both tabs, so a failed search does not
                // leave the screen stuck in a searching state.
                SearchData.UpdateInProgress = false;
            }
            LogException(_logger, currentMethod, ex);

            if (Global.TabVisible != null)
            {
                Global.TabVisible.Invoke(DisplayStrings.List, false);
                Global.TabVisible.Invoke(DisplayStrings.Current, false);
            }

            //  Display a message to the user that something failed!
            await DisplayAlert(DisplayStrings.Discover, DisplayStrings.SearchCriticalError, DisplayStrings.OK);
        }
    }

    /// <summary>
    /// This function is called when an address range is tapped. It copies the StartAddress and EndAddress into the respective fields.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public async Task TapNetworkAsync(string id)
    {
        // Yields before any work, so the command callback returns before the fields are updated.
        await Task.Yield();

        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(TapNetworkAsync), id);

        if (string.IsNullOrEmpty(id))
        {
            return;
        }

        if (SearchData == null)
        {
            return;
        }

        // Looks the family up by Id; an unknown id leaves StartAddress and EndAddress unchanged.
        var addressFamily = SearchData.AddressFamilies.FirstOrDefault(f => f.Id == id);

        if (addressFamily != null)
        {
            SearchData.StartAddress = addressFamily.StartAddress;
            SearchData.EndAddress = addressFamily.EndAddress;
        }
    }

    /// <summary>
    /// Clear the remembered devices data file.
    /// </summary>
    /// <returns></returns>
    public async Task ClearRememberedDevicesAsync()
    {
        var currentMethod = "ClearRememberedDevicesAsync";
        _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        if (_deviceRepository == null || SearchData == null)
        {
            return;
        }

        try
        {
            await _deviceRepository.ClearRememberedDeviceFileAsync();
            
            // The flag is cleared only after the repository call succeeds; if the call throws, it
            // keeps its old value and the error alert is shown instead.
            SearchData.HasRememberedDevices = false;

            await DisplayAlert(DisplayStrings.RememberedDevices, DisplayStrings.RememberedDevicesCleared, DisplayStrings.OK);
        }
        catch (Exception ex)
        {
            LogException(_logger, currentMethod, ex);
            await DisplayAlert(DisplayStrings.RememberedDevices, DisplayStrings.RememberedDevicesClearError, DisplayStrings.OK);
        }
    }

    #endregion

    #region IBaseViewModelCommands Members

    /// <summary>
    /// These explicit interface members forward to the LogException overloads available on the
    /// class, so calls through IBaseViewModelCommands reach the same logging code.
    /// </summary>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, Exception ex)
    {
        LogException(logger, methodName, ex);
    }

    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, Exception ex)
    {
        LogException(logger, methodName, content, ex);
    }

    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, bool isMessage, Exception ex)
    {
        LogException(logger, methodName, content, isMessage, ex);
    }

    #endregion

}
