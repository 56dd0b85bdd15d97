/*
 * Reply with no body mapping. Its only addition is FileSize, which keeps 0 when absent.
 * Deserialize runs the shared base routine, so empty input returns Success false with FileSize 0.
 */
using Connect.Models.JSONContext;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response To DownloadFile Command
    /// </summary>
    public sealed class DownloadResponse : CmdResponse
    {
        #region Public Properties
        public int FileSize { get; set; }
        #endregion

        #region Public Methods
        public DownloadResponse() : base()
        {
            FileSize = 0;
        }

        public DownloadResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        public static new DownloadResponse Deserialize(string json)
        {
            return Deserialize(json, CmdResponseJsonContext.Default.DownloadResponse);
        }
        #endregion
    }
}
