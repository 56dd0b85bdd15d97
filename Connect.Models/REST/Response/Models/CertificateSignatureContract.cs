/*
 * Plain data holder for an index and a signature string, defaulting to 0 and empty so neither is
 * null.
 */
namespace Connect.Models.REST.Response.Models
{
    public sealed class CertificateSignatureContract
    {
        public int Index { get; set; }
        public string Signature { get; set; }

        #region Public Methods
        public CertificateSignatureContract() 
        {
            Index = 0;
            Signature = string.Empty;
        } 
        #endregion
    }
}
