using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Typed response that will deserialize the body into type T
    /// </summary>
    /// <typeparam name="T">Expected type of the response body</typeparam>
    public sealed class TypedCmdResponse<T>
    {
        /// <summary>
        /// {"success"} or {"result"} datum replaced with {"result"} due to a misspelling in connect
        /// Ternary answer to whether the command that was issued was successful on the panel.
        /// </summary>
        [JsonPropertyName("result")]
        public bool Success { get; set; }

        /// <summary>
        /// Command that was issued to the panel by Connect.
        /// </summary>
        [JsonPropertyName("cmd")]
        public string Command { get; set; } = "";

        /// <summary>
        /// Inspect error message if success value is {false}.
        /// </summary>
        [JsonPropertyName("errors")]
        public CmdResponseErrorMsg Errors { get; set; }

        /// <summary>
        /// Strongly typed body of the response
        /// </summary>
        [JsonPropertyName("body")]
        public T Body { get; set; }

        /// <summary>
        /// Raw JSON response from Connect for debugging purposes
        /// </summary>
        public string Raw { get; set; } = "";

        #region Public Methods
        /// <summary>
        /// Body is not set here: it stays default(T), null for reference types, until "body" is
        /// read.
        /// </summary>
        public TypedCmdResponse()
        {
            // Success starts false and Errors non-null, so an unfilled reply reads as a failure
            // with an empty message.
            Success = false;
            Command = string.Empty;
            Raw = string.Empty;
            Errors = new CmdResponseErrorMsg();
        }

        public TypedCmdResponse(bool success, CmdResponseErrorMsg errors) : this()
        {
            Success = success;
            // Stores errors as given; passing null leaves Errors null.
            Errors = errors;
        }

        public TypedCmdResponse(bool success, string error) : this()
        {
            Success = success;
            // Wraps the text in a CmdResponseErrorMsg so callers read Errors.Message either way.
            Errors = new CmdResponseErrorMsg(error);
        }
        #endregion
    }
}
