/*
 * Loads the saved search filter from a JSON file and adds the IPv4 networks currently found on the
 * machine's active interfaces. When the file is missing, empty, unreadable or throws, or its
 * selected network is no longer present, a fresh filter is built from the live interfaces, written
 * back to disk and returned in its place. Both paths go through FetchAddressFamilies, which also
 * picks a default selection and builds the message listing the discovered ranges.
 */
using Common.Library;
using RENLABEX.DataLayer.Interfaces;
using RENLABEX.EntityLayer;
using RENLABEX.EntityLayer.Entities;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading.Tasks;

namespace RENLABEX.DataLayer;

/// <summary>
/// Concrete implementation of the Search filter repository
/// </summary>
public class SearchRepository : TextRepository, ISearchRepository
{
    private ILogger<SearchRepository> _logger = NullLogger<SearchRepository>.Instance;

    /// <summary>
    /// Constructor
    /// </summary>
    public SearchRepository()
        : base()
    {
    }

    /// <summary>
    /// Initializes the repository and sets the search file name.
    /// </summary>
    /// <param name="setObjects">True if it should run initialization code for the repository</param>
    public override void Init(bool setObjects)
    {
        base.Init(setObjects);

        if (setObjects)
        {
            if (_initialized)
            {
                return;
            }

            Filename = "renlabex_search.txt";

            _initialized = true;
        }
    }

    /// <summary>
    /// Retrieves the Search filter data stored to disk
    /// </summary>
    /// <returns>An instance of the SearchData object</returns>
    public async Task<SearchData> GetAsync(bool hasRememberedDevices)
    {
        var currentMethod = nameof(GetAsync);
        var content = string.Empty;

        try
        {
            if (!File.Exists(FullPath(Filename)))
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Unable to find Search file, generating new");

                return await GenerateBlankFileAsync(hasRememberedDevices);
            }

            content = ReadLines();

            if (string.IsNullOrEmpty(content))
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, "Settings file is empty, generating new");

                return await GenerateBlankFileAsync(hasRememberedDevices);
            }

            // SearchData.Deserialize marks an unusable file through IsEmpty rather than returning
            // null.
            SearchData data = SearchData.Deserialize(content);

            if (data.IsEmpty)
            {
                _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼🅲{Content}🅲", currentMethod, "Search file cannot be deserialized, generating new", content);

                return await GenerateBlankFileAsync(hasRememberedDevices);
            }

            // The caller's value overrides the stored flag.
            data.HasRememberedDevices = hasRememberedDevices;

            FetchAddressFamilies(data);

            // FetchAddressFamilies may already have filled an empty selection. Either way the name
            // survives only if a currently discovered family carries it, so a saved interface that
            // is now down becomes empty.
            data.SelectedFamily = data.AddressFamilies.Any(f => f.Name == data.SelectedFamily) ? data.SelectedFamily : string.Empty;

            if (string.IsNullOrEmpty(data.SelectedFamily))
            {
                // In this case the data is regenerated with HasRememberedDevices false, not the
                // caller's value.
                return await GenerateBlankFileAsync(false);
            }

            return data;
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, content, e);
            return await GenerateBlankFileAsync(hasRememberedDevices);
        }
    }

    /// <summary>
    /// Save the Search filter data to disk
    /// </summary>
    /// <param name="data">The Search filter data object</param>
    /// <returns>Bool indicating successful save</returns>
    public async Task<bool> SaveAsync(SearchData data)
    {
        var currentMethod = nameof(SaveAsync);

        try
        {
            var content = JsonSerializer.Serialize(data, Global.SerializationOptions);
            await WriteLinesAsync(content);

            return true;
        }
        catch (Exception e)
        {
            LogException(_logger, currentMethod, e);
            return false;
        }
    }

    private void FetchAddressFamilies(SearchData data)
    {
        var currentMethod = nameof(FetchAddressFamilies);

        try
        {
            _logger.LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

            var networkName = string.Empty;

            // Only interfaces that are up and not loopback are scanned.
            foreach (var intf in (from i in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().ToList()
                                  where i.OperationalStatus == OperationalStatus.Up && i.NetworkInterfaceType != NetworkInterfaceType.Loopback
                                  select i).ToList())
            {
                if (intf.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up
                && intf.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    var ipProperties = intf.GetIPProperties();
                    // Every address gets its interface's name, so one interface with two IPv4
                    // addresses yields two families with the same Name, and name lookups take the
                    // first.
                    networkName = intf.Name;
                    intf.GetIPProperties().UnicastAddresses.ToList().ForEach(ip =>
                    {
                        // Only IPv4 addresses that also pass Global.ValidateIPAddress become
                        // families.
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork
                        && Global.ValidateIPAddress(ip.Address.ToString()))
                        {
                            var nf = new NetworkFamily(networkName, ip.Address, ip.IPv4Mask, ipProperties);
                            _logger.LogDebug("Adding Network Family: {Family}", nf);

                            data.AddressFamilies.Add(nf);
                        }
                    });
                }
            }

            var message = DisplayStrings.DiscoveredNetworks;

            foreach (var family in data.AddressFamilies)
            {
                message += "\n• " + family.Range;
            }

            if (string.IsNullOrEmpty(data.SelectedFamily))
            {
                // The default selection is the first family with an active gateway, or empty if
                // there is none.
                data.SelectedFamily = data.AddressFamilies.Where(f => f.HasActiveGateway).FirstOrDefault()?.Name ?? string.Empty;
            }

            data.DiscoveredNetworksMessage = message;
        }
        catch (Exception e)
        {
            // The exception is logged and swallowed, so data keeps any families added before the
            // failure, while the message is left unset.
            LogException(_logger, currentMethod, e);
        }
    }

    private async Task<SearchData> GenerateBlankFileAsync(bool hasRememberedDevices)
    {
        var data = new SearchData();

        // This fills SelectedFamily with the first gateway family, which the lines below use to
        // seed the address range.
        FetchAddressFamilies(data);

        data.HasRememberedDevices = hasRememberedDevices;

        var family = data.AddressFamilies.Where(a => a.Name == data.SelectedFamily).FirstOrDefault();
        // With no matching family, the start and end addresses stay empty.
        data.StartAddress = family?.StartAddress ?? string.Empty;
        data.EndAddress = family?.EndAddress ?? string.Empty;

        // SaveAsync's result is ignored, so the generated data is returned even if writing failed.
        await SaveAsync(data);

        return data;
    }
}
