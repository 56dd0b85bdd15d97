/*
 * Collects DeviceData entries in an observable list and drops any entry whose ToString text
 * matches the last entry. The typed Add overloads turn a name and value into a DeviceData and pass
 * it to Add(DeviceData). The REST and error helpers do the same, so every entry goes through that
 * one duplicate check. InfoDumpToLog writes the list between header and footer lines labelled with
 * DeviceInfoIdentifier.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Extensions.Logging;
using Common.Library;
using RENLABEX.EntityLayer.Enums;
using RENLABEX.EntityLayer.REST;
namespace RENLABEX.EntityLayer.Entities;

/// <summary>
/// A list of DeviceInfo objects.
/// </summary>
public class DataList : CommonBase
{
    public string DeviceInfoIdentifier { get; set; }

    public ObservableCollection<DeviceData> InfoItems { get; set; }

    public DataList()
    {
        this.DeviceInfoIdentifier = string.Empty;
        this.InfoItems = [];
    }

    public void Clear()
    {
        InfoItems.Clear();
    }

    /// <summary>
    /// Only the last item is compared, using its ToString text, so adding A, A, B keeps A, B, while
    /// A, B, A keeps all three. The first item always goes in because there is no last item yet.
    /// </summary>
    public void Add(DeviceData info)
    {
        if (InfoItems.Count == 0)
        {
            InfoItems.Add(info);
            return;
        }

        if (InfoItems.Last().ToString() != info.ToString())
        {
            InfoItems.Add(info);
        }
    }

    /// <summary>
    /// Each item passes through Add(DeviceData), so the first copied item is dropped if it matches
    /// this list's current last item. With clearList set, the source list is emptied after the
    /// copy.
    /// </summary>
    public void Add(DataList list, bool clearList)
    {
        if (list.InfoItems.Count == 0)
        {
            return;
        }

        foreach (DeviceData item in list.InfoItems)
        {
            this.Add(item);
        }

        if (clearList)
        {
            list.Clear();
        }
    }

    public void Add(string name, string value, DICategory category)
    {
        Add(new DeviceData(name, value, category));
    }

    /// <summary>
    /// With a category, a bool is stored as DisplayStrings.True or DisplayStrings.False. The
    /// Add(string, bool) overload below stores bool.ToString text instead.
    /// </summary>
    public void Add(string name, bool value, DICategory category)
    {
        this.Add(new DeviceData(name, (value == true ? DisplayStrings.True : DisplayStrings.False), category));
    }

    public void Add(string name, int value, DICategory category)
    {
        this.Add(name, value.ToString(), category);
    }

    public void Add(string name, string value)
    {
        this.Add(new DeviceData(name, value));
    }

    public void Add(string name, bool value)
    {
        this.Add(name, value.ToString());
    }

    public void Add(string name, int value)
    {
        this.Add(name, value.ToString());
    }

    public void Add(string name, DateTime value)
    {
        this.Add(name, value.ToString());
    }

    public void AddRESTRequest(RESTResponse response, TimeSpan duration)
    {
        this.AddRESTRequest(response.Command, string.Empty, response.Content, response.StatusCode, response.HTTPMethod, duration);
    }

    public void AddRESTRequest(RESTResponse response, string body, TimeSpan duration)
    {
        this.AddRESTRequest(response.Command, body, response.Content, response.StatusCode, response.HTTPMethod, duration);
    }

    public void AddRESTRequest(string command, string body, string response, int httpStatus, string httpMethod, TimeSpan duration)
    {
        DeviceData info = new DeviceData(command, body, response, httpStatus, httpMethod, DICategory.REST)
        {
            CallDuration = duration
        };
        this.Add(info);
    }

    public void AddError(string message)
    {
        this.Add(new DeviceData(DisplayStrings.Error, message));
    }

    public void AddError(Exception ex)
    {
        this.Add(new DeviceData(DisplayStrings.Error, ex.ToString()));
    }

    /// <summary>
    /// An empty list logs nothing at all, not even the header and footer lines.
    /// </summary>
    public void InfoDumpToLog(ILogger logger)
    {
        if (InfoItems.Count == 0)
        {
            return;
        }

        logger.LogInformation($"---- Device Info Dump for {DeviceInfoIdentifier} ----");
        foreach (DeviceData item in InfoItems)
        {
            logger.LogInformation($"{item}");
        }
        logger.LogInformation($"---- End Device Info Dump for {DeviceInfoIdentifier} ----");
    }

    public bool HasInfo => InfoItems.Count > 0;
}
