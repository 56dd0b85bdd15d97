using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Error message root element for failed command
    /// </summary>
    public sealed class CmdResponseErrorMsg
    {
        /// <summary>
        /// Meat of the error message, contents of "message" element in Connect response.
        /// </summary>
        /// 
        #region Public Properties
        public string Message { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Message is empty, not null, from this constructor.
        /// </summary>
        public CmdResponseErrorMsg() { Message = string.Empty; }

        /// <summary>
        /// Stores the argument as given, null included.
        /// </summary>
        public CmdResponseErrorMsg(string message) { Message = message; }

        /// <summary>
        /// ex.ToString() includes the exception type, message and stack trace, not just Message.
        /// </summary>
        public CmdResponseErrorMsg(Exception ex) { Message = ex.ToString(); }

        public override string ToString()
        {
            return Message;

        }
        #endregion
    }
}
