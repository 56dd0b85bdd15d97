/*
 * Data shapes for a list of credential formats: CredentialFormatsList wraps the
 * "credentialFormats" array of CredentialFormat entries. Only that array name is mapped
 * explicitly. Every CredentialFormat property takes the serializer's default naming.
 */
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response.Models
{
    public sealed class CredentialFormat
    {
        public int Index {get; set;}
        public string Name {get; set;}
        public string PinCode {get; set;}
        /// <summary>
        /// Flag-like fields are strings, not bools, defaulting to the text "false", so checking
        /// them needs string comparison.
        /// </summary>
        public string Bidirectional {get; set;}
        public Int32 Bits {get; set;}
        public Int32 CardStart {get; set;}
        public Int32 CardLength {get; set;}
        public Int32 SiteStart {get; set;}
        public Int32 SiteLength {get; set;}
        public string EvenMask {get; set;}
        public string OddMask {get; set;}
        public string ReadOnly {get; set;}
        public string ParityEnabled {get; set;}

        #region Public Methods
        public CredentialFormat()
        {
            Index = 0;
            Name = string.Empty;
            PinCode = "false";
            Bidirectional = "false";
            Bits = 0;
            CardStart = 0;
            CardLength = 0;
            SiteStart = 0;
            SiteLength = 0;
            // Masks are hex text, defaulting to "0x00000000", not parsed numbers.
            EvenMask = "0x00000000";
            OddMask = "0x00000000";
            ReadOnly = "false";
            ParityEnabled = "false";
        }
        #endregion
    }

    public sealed class CredentialFormatsList
    {
        [JsonPropertyName("credentialFormats")]
        public List<CredentialFormat> Formats { get; set; }

        #region Public Methods
        public CredentialFormatsList()
        {
            // The collection expression [] gives an empty List, so Formats is not null unless the
            // JSON supplies null.
            Formats = [];
        }
        #endregion
    }
}
