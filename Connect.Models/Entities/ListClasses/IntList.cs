namespace Connect.Models.Entities.ListClasses;

/// <summary>
/// Full specialized list for int items
/// </summary>
public sealed class IntList : List<int>
{
}
