namespace Connect.Models.Firmware;

/// <summary>
/// Base class for all updates (firmware/web/database)
/// </summary>
public abstract class UpdateRecord
{
    /// <summary>
    /// Intended device architecture
    /// </summary>
    private string _updateFile;

    /// <summary>
    /// Intended hardware device generation
    /// </summary>
    private string _generation;

    /// <summary>
    /// Version number for this file/s
    /// </summary>
    private string _version;

    /// <summary>
    /// md5 hash of files
    /// </summary>
    private string _md5;

    /// <summary>
    /// Intended hardware device generation
    /// </summary>
    public string Generation
    {
        get { return _generation; }
        set { _generation = value; }
    }

    /// <summary>
    /// Intended device architecture
    /// </summary>
    public string UpdateFile
    {
        get { return _updateFile; }
        set { _updateFile = value; }
    }

    /// <summary>
    /// Version number for this file/s
    /// </summary>
    public string Version
    {
        get { return _version; }
        set { _version = value; }
    }

    /// <summary>
    /// md5 hash of files
    /// </summary>
    public string MD5
    {
        get { return _md5; }
        set { _md5 = value; }
    }

    /// <summary>
    /// DNX application type
    /// </summary>
    public bool IsPlus
    {
        get
        {
            // A case-insensitive match on "plus" or any '+' marks a Plus record. For example,
            // "G2+" and "PLUS3" give true and "G2" gives false. The empty default gives false.
            return _generation.Contains('+') || _generation.Contains("plus", StringComparison.CurrentCultureIgnoreCase);
        }
    }

	/// <summary>
	/// Default constructor
	/// </summary>
	public UpdateRecord()
    {
        // Fields start empty so IsPlus can call Contains on a record whose Generation was never
        // set.
        _updateFile = string.Empty;
        _generation = string.Empty;
        _version = string.Empty;
        _md5 = string.Empty;
    }
}
