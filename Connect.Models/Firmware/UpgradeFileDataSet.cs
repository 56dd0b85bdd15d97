using Connect.Library;
using System.Xml;

namespace Connect.Models.Firmware;

/// <summary>
/// All version and file information
/// </summary>
public sealed class UpgradeFileDataSet
{
    /// <summary>
    /// list of all database files in the set
    /// </summary>
    private readonly List<DatabaseUpdate> _databaseUpdates;
    
    /// <summary>
    /// list of all web files in the set
    /// </summary>
    private readonly List<WebUpdate> _webUpdates;

    /// <summary>
    /// list of all firmware files in the set
    /// </summary>
    private readonly List<FirmwareUpdate> _firmwareUpdates;

    /// <summary>
    /// list of all certificate files in the set
    /// </summary>
    private readonly List<CertificateUpdate> _certificateUpdate;

    /// <summary>
    /// list of all firmware files in the set
    /// </summary>
    public List<FirmwareUpdate> FirmwareUpdates
    {
        get
        {
            return _firmwareUpdates;
        }
    }

    /// <summary>
    /// list of all database files in the set
    /// </summary>
    public List<DatabaseUpdate> DatabaseUpdates
    {
        get
        {
            return _databaseUpdates;
        }
    }

    /// <summary>
    /// list of all web files in the set
    /// </summary>
    public List<WebUpdate> WebUpdates
    {
        get
        {
            return _webUpdates;
        }
    }

    /// <summary>
    /// list of all certificate files in the set
    /// </summary>
    public List<CertificateUpdate> CertificateUpdates
    {
        get
        {
            return _certificateUpdate;
        }
    }

    /// <summary>
    /// is this a network device firmware (Plus or GoPlus)
    /// </summary>
    public bool IsPlus
	{
		get 
		{
			// Taken from the first entry of the first non-empty list, in the order firmware, web,
			// database, certificate. Later entries are not consulted. With all lists empty, the
			// result is false.
			FirmwareUpdate? fw = _firmwareUpdates.FirstOrDefault();
			if (fw is null)
			{
				WebUpdate? web = _webUpdates.FirstOrDefault();
				if (web is null)
				{
					DatabaseUpdate? db = _databaseUpdates.FirstOrDefault();
					if (db is null)
					{
						CertificateUpdate? cert = _certificateUpdate.FirstOrDefault();
						if (cert is not null)
						{
							return cert.IsPlus;
						}
					}
					else
					{
						return db.IsPlus;
					}
				}
				else
				{
					return web.IsPlus;
				}

				return false;
			}

			return fw.IsPlus;
		}
    }

    /// <summary>
    /// Parse the xml contents file an place in file, version, and device type information into structures
    /// </summary>
    /// <param name="xml">file contents</param>
    /// <exception cref="ArgumentNullException">if file is null</exception>
    public void ReadXml(string xml)
    {
        // LoadXml throws XmlException on malformed text, before any entry is added.
        ArgumentNullException.ThrowIfNull(xml);

        XmlDocument doc = new();
        doc.LoadXml(xml);
        if (doc.DocumentElement is null)
        {
            throw new Exception("Document element not found in instructions Xml file");
        }

        // Only direct child elements of the root are read, and unknown names are ignored. Entries
        // are appended, so reading twice duplicates them.
        foreach (XmlElement node in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
        {
            switch (node.Name)
            {
                case "FirmwareUpdate":
                    // Firmware entries read no UpdateFolder or ReleasedWith.
                    FirmwareUpdate firmwareRecord = new()
                    {
                        Generation = AttrValue(node, "Generation"),
                        UpdateFile = AttrValue(node, "UpdateFile"),
                        Version = AttrValue(node, "Version"),
                        MD5 = AttrValue(node, "MD5")
                    };
                    _firmwareUpdates.Add(firmwareRecord);
                    break;

                case "CertificateUpdate":
                    // Certificate entries always get an empty MD5, even when the attribute is
                    // present.
                    CertificateUpdate certFileRecord = new()
                    {
                        Generation = AttrValue(node, "Generation"),
                        UpdateFile = AttrValue(node, "UpdateFile"),
                        Version = AttrValue(node, "Version"),
                        MD5 = string.Empty
                    };
                    _certificateUpdate.Add(certFileRecord);
                    break;

                case "WebUpdate":
                    WebUpdate webRecord = new()
                    {
                        Generation = AttrValue(node, "Generation"),       
                        UpdateFolder = AttrValue(node, "UpdateFolder"),
                        UpdateFile = AttrValue(node, "UpdateFile"),    
                        ReleasedWith = AttrValue(node, "ReleasedWith"),
                        Version = AttrValue(node, "Version"),
                        MD5 = AttrValue(node, "MD5")
                    };
                    _webUpdates.Add(webRecord);
                    break;

                case "DatabaseUpdate":
                    DatabaseUpdate dbRecord = new()
                    {
                        Generation = AttrValue(node, "Generation"),
                        UpdateFolder = AttrValue(node, "UpdateFolder"),
                        UpdateFile = AttrValue(node, "UpdateFile"),
                        ReleasedWith = AttrValue(node, "ReleasedWith"),
                        Version = AttrValue(node, "Version"),
                        MD5 = AttrValue(node, "MD5")
                    };
                    _databaseUpdates.Add(dbRecord);
                    break;
            }
        }
    }

	/// <summary>
	/// Default Constructor
	/// </summary>
	public UpgradeFileDataSet()
    {
        // All lists start empty, so IsPlus is false until ReadXml adds an entry.
        _databaseUpdates = [];
        _webUpdates = [];
        _firmwareUpdates = [];
        _certificateUpdate = [];
    }

    /// <summary>
    /// Used to read the information about the update files from the xml file
    /// </summary>
    /// <param name="node">XML node to pull data from</param>
    /// <param name="name">Name of field to find</param>
    /// <returns>String value of field based on name</returns>
    private static string AttrValue(XmlElement node, string name)
    {
        // GetAttribute returns an empty string for a missing attribute, so the result is never
        // null.
        return node.GetAttribute(name ?? "") ?? string.Empty;
    }
}
