namespace Connect.Models.TCP;

/// <summary>
/// A class that wraps an array of point indices.
/// </summary>
public sealed class PointIndexCollection
{
    #region Properties
    /// <summary>
    /// Gets or sets the value at a given index
    /// </summary>
    public ushort this[int index]
    {
        // Both accessors work on the array passed to the constructor, not on a copy, so the caller
        // sees every write. An index outside 0 to Count - 1 throws IndexOutOfRangeException.
        get => _pointIndices[index];
        set => _pointIndices[index] = value;
    } // PointIndexCollection.this[]

    /// <summary>
    /// The number of items in the internal array
    /// </summary>
    public int Count => _pointIndices.Length;

    /// <summary>
    /// Internal representation of indices.
    /// </summary>
    private readonly ushort[] _pointIndices;
    #endregion

    #region Constructors
    /// <summary>
    /// Default constructor.
    /// </summary>
    public PointIndexCollection() => _pointIndices = Array.Empty<ushort>();

    /// <summary>
    /// Builds an object from an array.
    /// </summary>
    /// <param name="pointIndices"></param>
    public PointIndexCollection(ushort[] pointIndices) => _pointIndices = pointIndices;
    #endregion
}
