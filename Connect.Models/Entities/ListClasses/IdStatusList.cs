using Connect.Models.REST.CommonModels;

namespace Connect.Models.Entities.ListClasses;

/// <summary>
/// Full specialized list for IdStatus items
/// </summary>
public sealed class IdStatusList : List<IdStatus>
{
}
