/*
 * Describes one firmware package: its file name, version, raw bytes, hash and flags for which
 * kinds of update it carries. Every property setter stores the value and raises a change
 * notification, so the object can be bound directly to a view. Some properties are derived instead
 * of stored: FriendlyName is built from the file name on first read, and Ordering is a sortable
 * key built when Version is assigned. Properties marked JsonIgnore, such as the raw bytes and the
 * sort key, are left out of serialized output.
 */
using Connect.Library;
using Connect.Models.Firmware;
using System.IO;
using System.Text.Json.Serialization;

namespace Connect.Models.Entities;

public sealed class FirmwareFile : CommonBase 
{
    private byte[]  _data;
    private string  _filename;
    private string  _url;
    private string  _friendlyName;
    private bool    _isPlus;
    private bool    _isLatest;
    private bool    _isLocal;
    private bool    _isBinary;
    private bool    _isWeb;
    private bool    _isCertificate;
    private bool    _isDatabase;
    private string  _version;
    private string  _hash;
    private string  _ordering;

    public string FriendlyName
    {
        get
        {
            // Built on first read. If the file name yields an empty name, the field stays empty
            // and the name is rebuilt on every read.
            if (string.IsNullOrEmpty(_friendlyName)) { GetFriendlyName(); }
            return _friendlyName;
        }
        set { _friendlyName = value; RaisePropertyChanged(nameof(FriendlyName)); }
    }
    public string Filename { get { return _filename; } set { _filename = value;  RaisePropertyChanged(nameof(Filename)); } }
    public bool   IsLatest { get { return _isLatest; } set { _isLatest = value;  RaisePropertyChanged(nameof(IsLatest)); } }

    [JsonIgnore]
    public bool IsLocal { get { return _isLocal; } set { _isLocal = value;  RaisePropertyChanged(nameof(IsLocal)); } }
    public bool IsPlus { get { return _isPlus; } set { _isPlus = value; RaisePropertyChanged(nameof(IsPlus)); } }
    /// <summary>
    /// SetOrdering runs before the notification, so Ordering is already set when listeners react to
    /// a Version change.
    /// </summary>
    public string Version { get { return _version; } set { _version = value; SetOrdering(); RaisePropertyChanged(nameof(Version)); } }
    public string Url
    {
        get { return _url; }
        set
        {
            _url = value;
            // Every '+' in the URL is encoded as "%2B", so a link such as "fw+1.bin" is stored as
            // "fw%2B1.bin".
            if(_url.Contains('+')) { _url = _url.Replace("+", "%2B"); }
            RaisePropertyChanged(nameof(Url));
        }
    }
    public bool IsBinary { get { return _isBinary; } set { _isBinary = value; RaisePropertyChanged(nameof(IsBinary)); } }
    public bool IsWeb { get { return _isWeb; } set { _isWeb = value; RaisePropertyChanged(nameof(IsWeb)); } }
    public bool IsDatabase { get { return _isDatabase; } set { _isDatabase = value; RaisePropertyChanged(nameof(IsDatabase)); } }
    public bool IsCertificate { get { return _isCertificate; } set { _isCertificate = value;  } }
    public string Hash { get { return _hash; } set { _hash = value; RaisePropertyChanged(nameof(Hash)); } }

    [JsonIgnore]
    public byte[] Data { get { return _data; } set { _data = value; RaisePropertyChanged(nameof(Data)); } }

    [JsonIgnore]
    public string Ordering { get { return _ordering; } set { _ordering = value; RaisePropertyChanged(nameof(Ordering)); } }

    [JsonIgnore]
    public bool IsValid => _data.Length > 0;

    public FirmwareFile() : base()
    {
        _initialized    = true;
        _data           = Array.Empty<byte>();
        _filename       = string.Empty;
        _url            = string.Empty;
        _friendlyName   = string.Empty;
        // New files default to the Plus model; the parsed-firmware constructor overwrites this.
        _isPlus         = true;
        _isLatest       = false;
        _isLocal        = false;
        _isBinary       = false;
        _isWeb          = false;
        _isCertificate  = false;
        _isDatabase     = false;
        // Set on the field, not the property, so no ordering is built for the default "0.0" and
        // Ordering stays empty until Version is assigned.
        _version        = "0.0";
        _hash           = string.Empty;
        _ordering       = string.Empty;
    }
    public FirmwareFile(ParsedFirmware parsedFirmware) : this()
    {
        // An invalid parse leaves every default in place and keeps only the parser's error,
        // flagged as empty.
        if(!parsedFirmware.IsValid)
        {
            IsEmpty         = true;
            ErrorMessage    = parsedFirmware.ErrorMessage;
        }
        else
        {
            // Filename is assigned before Version because SetOrdering uses the file name when the
            // version is empty or unspecified.
            Filename        = parsedFirmware.Filename;
            Version         = parsedFirmware.Version;
            Data            = parsedFirmware.RawData;
            Hash            = parsedFirmware.Hash;
            IsPlus          = parsedFirmware.IsPlus;
            // Each flag is true when the parsed instructions hold at least one update of that
            // kind.
            IsBinary        = parsedFirmware.Instructions.FirmwareUpdates.Count > 0;
            IsWeb           = parsedFirmware.Instructions.WebUpdates.Count > 0;
            IsDatabase      = parsedFirmware.Instructions.DatabaseUpdates.Count > 0;
        }
    }
    public FirmwareFile(bool isEmpty) : this() 
    {
        IsEmpty = isEmpty;
    }

    public void GetFriendlyName()
    {
        if(!string.IsNullOrEmpty(_friendlyName)) { return; }

        // The file-name prefix is replaced before underscores become dots. For example,
        // "eIDCX_4_1_2-beta.bin" becomes "EIDC+ 4_1_2-beta", then "EIDC+ 4.1.2-beta", then "EIDC+
        // 4.1.2 beta".
        string name = Path.GetFileNameWithoutExtension(_filename);
        name        = name.Replace("eIDCX_", "EIDC+ ");
        name        = name.Replace('_', '.');
        name        = name.Replace('-', ' ');

        FriendlyName = name;
    }

    private void SetOrdering()
    {
        // The key is built only once: after Ordering is set, later Version changes leave it as it
        // is.
        if (!string.IsNullOrEmpty(_ordering)) { return; }

        // if the version is empty or unspecified, set the ordering to something that will always be last
        if (string.IsNullOrEmpty(_version) || string.Equals(_version, DisplayStrings.Unspecified, StringComparison.OrdinalIgnoreCase))
        {
            // The nine digits match the width of a numbered key, and the file name is appended, so
            // these entries sort by file name among themselves. This branch writes the field
            // directly, so no Ordering notification is raised.
            _ordering = $"999999999{Path.GetFileNameWithoutExtension(_filename)}";
            return;
        }

        Version ver = new(Version);
        // Each part is padded to three digits, so "1.2.3" gives "001002003" and keys compare
        // correctly as plain strings.
        Ordering = $"{ver.Major:000}{ver.Minor:000}{ver.Build:000}";
    }

    public override string ToString()
    {
        return String.IsNullOrEmpty(FriendlyName) ? Filename : FriendlyName;
    }
}
