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
        get => pi[index];
        set => pi[index] = value;
    } // PointIndexCollection.this[]

    /// <summary>
    /// The number of items in the internal array
    /// </summary>
    public int Count => pi.Length;

    /// <summary>
    /// Internal representation of indices.
    /// </summary>
    private readonly ushort[] pi;
    #endregion

    #region Constructors
    /// <summary>
    /// Default constructor.
    /// </summary>
    public PointIndexCollection() => pi = Array.Empty<ushort>();

    /// <summary>
    /// Builds an object from an array.
    /// </summary>
    /// <param name="pointIndices"></param>
    public PointIndexCollection(ushort[] pointIndices) => pi = pointIndices;
    #endregion
}
