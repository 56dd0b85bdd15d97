namespace Connect.Models.Entities.ListClasses;

/// <summary>
/// Full specialized list for NetworkNode
/// </summary>
public sealed class NetworkNodeList : List<NetworkNode>
{
}
