/*
 * Wraps one HTTP exchange with Connect and parses its body into a CmdResponse each time Content is
 * assigned, which keeps StatusCode, Content and Response in step. Text with no '{' becomes a
 * failed CmdResponse built in place. Any other text goes through CmdResponse.Deserialize, which
 * replaces Response. SendFileResults and SendResults are plain flag holders for send outcomes.
 */
using Connect.Library;
using Connect.Models.REST.Response;
using Microsoft.Extensions.Logging;
using System.Dynamic;
using System.Text.Json;

namespace Connect.Models.REST
{
    public sealed class RESTResponse
    {
        /// <summary>
        /// Written only through the Content setter, so every change reparses Response.
        /// </summary>
        private string _content = string.Empty;
        public string Command { get; set; }
        /// <summary>
        /// Replaced by a new object when Content parses as JSON, but changed in place when Content
        /// has no '{'.
        /// </summary>
        public CmdResponse Response { get; set; }
        public string HTTPMethod { get; set; } = string.Empty;
        public int StatusCode { get; set; }
        public DateTime TimeStamp { get; set; }
        public string Content {
            get { return _content; } 
            // The value is stored before ParseContent runs, because ParseContent reads Content
            // rather than the incoming value.
            set { _content = value; ParseContent(); }
        }
        public bool Success { get { return Response.Success; } }

        #region Public Methods
        public RESTResponse()
        {
            Command = string.Empty;
            Response = new CmdResponse();
            StatusCode = 0;
            Content = string.Empty;
            TimeStamp = DateTime.Now;
        }

        public RESTResponse(EndpointDescriptor endpoint) : this()
        {
            Command = endpoint.Command;
            HTTPMethod = endpoint.HTTPMethod;
        }

        public RESTResponse(int statusCode, string content) : this()
        {
            StatusCode = statusCode;
            // Parsed while Command is still empty, so a non-JSON body records an empty
            // Response.Command.
            Content = content;
        }

        public void SetException(string message)
        {
            // Goes through the Content setter. "timeout" has no '{', so Response gets Success
            // false, Errors.Message "Invalid JSON" and RawJSON "timeout".
            StatusCode = 500;
            Content = message;
        }

        public override string ToString()
        {
            return $"Command: {Command}, StatusCode: {StatusCode}, Content: {Content}";
        }

        #endregion

        #region Private Methods
        private void ParseContent()
        {
            // Empty content keeps whatever Response an earlier parse produced.
            if (string.IsNullOrEmpty(Content))
                return;

            if (!Content.Contains('{')) // This is a kludge unfortunately
            {
                Response.Success = false;
                Response.Command = Command;
                Response.RawJSON = Content;
                Response.Errors = new CmdResponseErrorMsg() { Message = "Invalid JSON" };
                return;
            }

            try
            {
                // On success, Response.Command comes from the JSON "cmd" field, not from this
                // object's Command.
                Response = CmdResponse.Deserialize(Content);
            }
            catch (JsonException e)
            {
                Response.Success = false;
                Response.Command = Command;
                Response.RawJSON = Content;
                Response.Errors = new CmdResponseErrorMsg() { Message = e.Message };
            }
        }
        #endregion
    }

    public sealed class SendFileResults
    {
        public bool Success { get; set; }
        public bool ReflashNeeded { get; set; }
        public bool RefreshCertNeeded { get; set; }
        public bool LoadDefaultConfig { get; set; }
        public bool Unauthorized { get; set; }

        #region Public Methods
        public SendFileResults()
        {
            Success = false;
            ReflashNeeded = false;
            RefreshCertNeeded = false;
            LoadDefaultConfig = false;
            Unauthorized = false;
        }

        public SendFileResults(bool success, bool unauthorized) : this()
        {
            Success = success;
            Unauthorized = unauthorized;
        }

        /// <summary>
        /// The fourth argument, refreshNeeded, sets RefreshCertNeeded, and loadDefaultConfig comes
        /// third.
        /// </summary>
        public SendFileResults(bool success, bool reflashNeeded, bool loadDefaultConfig, bool refreshNeeded, bool unauthorized) : this(success, unauthorized)
        {
            ReflashNeeded = reflashNeeded;
            LoadDefaultConfig = loadDefaultConfig;
            RefreshCertNeeded = refreshNeeded;
        }

        public override string ToString()
        {
            return $"Success: {Success}, ReflashNeeded: {ReflashNeeded}, RefreshCertNeeded: {RefreshCertNeeded}, LoadDefaultConfig: {LoadDefaultConfig}";
        }

        #endregion
    }

    public sealed class SendResults
    {
        public bool Success { get; set; }
        public bool IsUnauthorized { get; set; }
        public bool Skipped { get; set; }

        #region Public Methods
        public SendResults()
        {
            // A default instance marks a send that did not happen: Skipped and Success are both
            // true.
            Success = true;
            IsUnauthorized = false;
            Skipped = true;
        }

        /// <summary>
        /// Does not chain to the default constructor. Skipped is false to show that a send took
        /// place.
        /// </summary>
        public SendResults(bool success, bool isUnauthorized)
        {
            Success = success;
            IsUnauthorized = isUnauthorized;
            Skipped = false;
        }

        public override string ToString()
        {
            return $"Success: {Success}, IsUnauthorized: {IsUnauthorized}";
        }

        #endregion
    }
}
