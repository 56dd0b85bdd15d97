using Connect.Models.JSONContext;
using Connect.Models.REST.Interfaces;
using System.Text.Json;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST API for
/// for containing a collection of IO Points.
/// </summary>
public sealed class PointListContract
{
    #region Properties

    /// <summary>
    /// Gets or sets the points.
    /// </summary>
    public List<IBasePoint>? Points { get; set; }
    #endregion Properties

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="PointListContract"/> class.
    /// </summary>
    public PointListContract()
    {
        // Points starts as an empty list so the single-point constructor can add to it.
        Points = [];
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PointListContract"/> class.
    /// </summary>
    /// <param name="points">The points.</param>
    public PointListContract(List<IBasePoint> points)
    {
        // A null list is rejected. The caller's list is stored by reference, so later changes to
        // it show in this contract.
        ArgumentNullException.ThrowIfNull(points);
        Points = points;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PointListContract"/> class.
    /// </summary>
    /// <param name="point">The point.</param>
    public PointListContract(IBasePoint point) : this()
    {
        ArgumentNullException.ThrowIfNull(point);
        // this() has just created the list, so Points is non-null here.
        Points!.Add(point);
    }
    #endregion Constructor(s)

    #region Methods
    /// <summary>
    /// Serializes the specified contract.
    /// </summary>
    /// <param name="contract">The contract.</param>
    /// <returns>A <see cref="T:System.String"/> instance that represents JSON representation of the object.</returns>
    /// <exception cref="System.ArgumentNullException">contract</exception>
    public static string Serialize(PointListContract contract)
    {
        // Serialization goes through the source-generated PointListContractJsonContext.
        ArgumentNullException.ThrowIfNull(contract);
        return JsonSerializer.Serialize(contract, PointListContractJsonContext.Default.PointListContract);
    }

    /// <summary>
    /// Deserializes the specified string.
    /// </summary>
    /// <param name="json">The JSON.</param>
    /// <returns>A <see cref="PointListContract"/> that represents the deserialized string , or an empty <see cref="PointListContract"/> if deserialization fails.</returns>
    public static PointListContract Deserialize(string json)
    {
        // Null, empty and whitespace-only input all return an empty contract instead of throwing.
        if (string.IsNullOrWhiteSpace(json))
        {
            return new PointListContract();
        }

        try
        {
            // The JSON literal null yields null, which becomes an empty contract.
            PointListContract? result = JsonSerializer.Deserialize<PointListContract>(json, PointListContractJsonContext.Default.PointListContract);

            return result ?? new PointListContract();
        }
        catch (JsonException)
        {
            // Only JsonException is caught here; any other exception type propagates to the
            // caller.
            return new PointListContract();
        }
    }
    #endregion Methods
}
