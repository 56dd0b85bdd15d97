using Connect.Models.JSONContext;
using System.Collections.ObjectModel;
using System.Text.Json;

namespace Connect.Models.Entities.ListClasses;

/// <summary>
/// Full specialized dictionary for network items where the key is the IP address string
/// </summary>
public sealed class NetworkNodeDict : Dictionary<string, NetworkNode>
{
    #region --- CONVENIENCE ---
    /// <summary>
    /// A new collection is built on every get, in Values order. Changes to it do not reach the
    /// dictionary.
    /// </summary>
    public ObservableCollection<NetworkNode> ToObservableCollection
    {
        get
        {
            ObservableCollection<NetworkNode> collection = [];
            foreach (NetworkNode element in Values)
            {
                collection.Add(element);
            }

            return collection;
        }
    }

    public NetworkNodeDict() { }


    public NetworkNodeDict(IDictionary<string, NetworkNode> dictionary) : base(dictionary) { }


    /// <summary>
    /// An existing node for this address is kept unchanged.
    /// </summary>
    public void AddIfMissing(string ipAddress)
    {
        if (!ContainsKey(ipAddress))
            base.Add(ipAddress, new NetworkNode(ipAddress));
    }
    #endregion
    #region --- STATIC ---
    /// <summary>
    /// Static function to deserialize a JSON string into a object
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public static NetworkNodeDict Deserialize(string json)
    {
        if (string.IsNullOrEmpty(json))
            return [];

        try
        {
            NetworkNodeList nodeList = JsonSerializer.Deserialize(json, NetworkNodeJsonContext.Default.NetworkNodeList) ?? [];
            // ToDictionary throws on a duplicate or null IPAddressString. That is caught below, so
            // the whole document loads as empty.
            return new NetworkNodeDict(nodeList.ToDictionary(n => n.IPAddressString));
        }
        catch
        {
            return [];
        }
    }

    /// <summary>
    /// Static function to serialize a object into a JSON string
    /// </summary>
    /// <param name="data">The dictionary to serialize.</param>
    /// <returns>JSON string of the object.</returns>
    public static string Serialize(NetworkNodeDict data)
    {
        // Only the values are written. Keys are rebuilt from IPAddressString on load, so each key
        // must equal its node's address to round-trip.
        NetworkNodeList nodeList = [];
        foreach (NetworkNode element in data.Values)
        {
            nodeList.Add(element);
        }

        return JsonSerializer.Serialize(nodeList, NetworkNodeJsonContext.Default.NetworkNodeList);
    }
    #endregion
}
