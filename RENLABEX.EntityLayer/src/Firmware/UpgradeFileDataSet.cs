using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RENLABEX.EntityLayer.Firmware
{
    /// <summary>
    /// Object that holds the entire upgrade file data set, including firmware, web, database, and certificate updates.
    /// This class can not read the full upgrade file XML, as that requires loading the individual components from the
    /// archive, which it doesn't know how to do. But it does parse out the XML that is describes those items.
    /// </summary>
    public class UpgradeFileDataSet
    {
        /// <summary>
        /// The collection of firmware updates for different generations (NS and Plus)
        /// </summary>
        public List<FirmwareUpdate> FirmwareUpdates => _firmwareUpdates;
        /// <summary>
        /// The collection of database updates for different generations (NS and Plus)
        /// </summary>
        public List<DatabaseUpdate> DatabaseUpdates => _databaseUpdates;
        /// <summary>
        /// The collection of web updates for different generations (NS and Plus
        /// </summary>
        public List<WebUpdate> WebUpdates => _webUpdates;
        /// <summary>
        /// The collection of certificate updates for different generations (NS and Plus)
        /// </summary>
        public List<CertificateUpdate> CertificateUpdates => _certificateUpdate;

        /// <summary>
        /// Indicates if this is a Plus series firmware file
        /// </summary>
        public bool IsPlus => _firmwareUpdates.FirstOrDefault()?.IsPlus ?? _webUpdates.FirstOrDefault()?.IsPlus ?? _databaseUpdates.FirstOrDefault()?.IsPlus ?? _certificateUpdate.FirstOrDefault()?.IsPlus ?? false;

        /// <summary>
        /// Data set of the upgrade
        /// </summary>
        /// <param name="xml"></param>
        public void ReadXml(string xml)
        {
            // A null string throws ArgumentNullException, and malformed XML throws XmlException
            // from LoadXml before any record is added.
            ArgumentNullException.ThrowIfNull(xml, nameof(xml));

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            if (doc.DocumentElement == null)
            {
                throw new Exception("Document element not found in instructions Xml file");
            }

            // Only direct children of the root are examined, so update elements nested deeper are
            // never read.
            foreach (XmlNode childNode in doc.DocumentElement.ChildNodes)
            {
                // Text, comment and whitespace nodes are skipped, so only elements become records.
                if (childNode is not XmlElement updateNode)
                {
                    continue;
                }

                // Element names are matched case-sensitively, and any other name is skipped
                // without error.
                switch (updateNode.Name)
                {
                    case "FirmwareUpdate":
                        FirmwareUpdate fUpdate = new FirmwareUpdate
                        {
                            Generation = AttrValue(updateNode, "Generation"),
                            UpdateFile = AttrValue(updateNode, "UpdateFile"),
                            Version = AttrValue(updateNode, "Version"),
                            MD5 = AttrValue(updateNode, "MD5"),
                        };

                        // Records are appended and never replaced, so calling ReadXml twice on one
                        // instance accumulates entries from both documents.
                        _firmwareUpdates.Add(fUpdate);
                        break;

                    case "CertificateUpdate":
                        CertificateUpdate certUpdate = new CertificateUpdate
                        {
                            Generation = AttrValue(updateNode, "Generation"),
                            UpdateFile = AttrValue(updateNode, "UpdateFile"),
                            Version = AttrValue(updateNode, "Version"),
                            MD5 = string.Empty,
                        };
                        _certificateUpdate.Add(certUpdate);
                        break;

                    case "WebUpdate":
                        WebUpdate wUpdate = new WebUpdate
                        {
                            Generation = AttrValue(updateNode, "Generation"),
                            UpdateFolder = AttrValue(updateNode, "UpdateFolder"),
                            UpdateFile = AttrValue(updateNode, "UpdateFile"),
                            ReleasedWith = AttrValue(updateNode, "ReleasedWith"),
                            Version = AttrValue(updateNode, "Version"),
                            MD5 = AttrValue(updateNode, "MD5"),
                        };
                        _webUpdates.Add(wUpdate);
                        break;

                    case "DatabaseUpdate":
                        DatabaseUpdate dUpdate = new DatabaseUpdate
                        {
                            Generation = AttrValue(updateNode, "Generation"),
                            UpdateFolder = AttrValue(updateNode, "UpdateFolder"),
                            UpdateFile = AttrValue(updateNode, "UpdateFile"),
                            ReleasedWith = AttrValue(updateNode, "ReleasedWith"),
                            Version = AttrValue(updateNode, "Version"),
                            MD5 = AttrValue(updateNode, "MD5"),
                        };
                        _databaseUpdates.Add(dUpdate);
                        break;
                    default:
                        // ignore unknown node types
                        break;
                }
            }
        }

        private readonly List<DatabaseUpdate> _databaseUpdates = [];
        private readonly List<WebUpdate> _webUpdates = [];
        /// <summary>
        /// IsPlus takes the first firmware record, then web, database and certificate, and is false
        /// only when all four lists are empty. Adding order therefore decides which record is
        /// consulted.
        /// </summary>
        private readonly List<FirmwareUpdate> _firmwareUpdates = [];
        private readonly List<CertificateUpdate> _certificateUpdate = [];

        /// <summary>
        /// GetAttribute returns an empty string for an absent attribute, so every property filled
        /// here is empty rather than null when the attribute is missing.
        /// </summary>
        private static string AttrValue(XmlElement node, string? name)
        {
            // this says GetAttribute only takes a non-null string... but it doesn't throw for an empty or null attribute name
            return node.GetAttribute(name ?? string.Empty) ?? string.Empty;
        }
    }
}
