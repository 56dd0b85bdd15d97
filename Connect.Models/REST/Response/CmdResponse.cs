using Connect.Models.JSONContext;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Text.RegularExpressions;

///Base class of all responses from IrisServer/Connect. 
namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Root model that all responses from Connect will inherit
    /// Mimics the structure of the standard error message that comes from Connect
    /// </summary>
    public class CmdResponse
    {
        #region Public Properties

        /// <summary>
        ///     {"success"} or {"result"} datum replaced with {"result"} due to a misspelling in connect
        /// Ternary answer to whether the command that was issued was successful on the panel.
        /// </summary>
        [JsonPropertyName("result")]
        public bool Success { get; set; }

        /// <summary>
        /// Command that was issued to the panel by Connect.
        /// </summary>
        [JsonPropertyName("cmd")]
        public string Command { get; set; }

        /// <summary>
        /// Inspect error message if success value is {false}.
        /// </summary>
        [JsonPropertyName("errors")]
        public CmdResponseErrorMsg Errors { get; set; }

        /// <summary>
        /// Raw JSON response from Connect
        /// </summary>
        [JsonIgnore]
        public string RawJSON { get; set; }

        /// <summary>
        /// Raw JSON response from Connect that has been cleaned up for proper parsing
        /// </summary>
        [JsonIgnore]
        public string ModifiedJSON { get; set; }

        /// <summary>
        /// True if the JSON was modified due to malformed JSON in the response
        /// </summary>
        [JsonIgnore]
        public bool JSONModified { get { return !string.IsNullOrEmpty(RawJSON) && !string.IsNullOrEmpty(ModifiedJSON) && !RawJSON.Equals(ModifiedJSON, StringComparison.OrdinalIgnoreCase); } }

        /// <summary>
        /// Used and set in client code to determine if the response is empty.
        /// </summary>
        [JsonIgnore]
        public bool IsEmpty { get; set; }

        /// <summary>
        /// Returns true if the response contains an error message
        /// </summary>
        [JsonIgnore]
        public bool HasErrors { get { return !string.IsNullOrEmpty(Errors?.Message); } }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// None of Command, RawJSON, ModifiedJSON or Errors is left null, so HasErrors and
        /// JSONModified can be read without null checks.
        /// </summary>
        public CmdResponse()
        {
            Success = false;
            Command = string.Empty;
            RawJSON = string.Empty;
            ModifiedJSON = string.Empty;
            Errors = new CmdResponseErrorMsg();
        }

        public CmdResponse(bool success, CmdResponseErrorMsg errors) : this()
        {
            Success = success;
            Errors = errors;
        }

        public CmdResponse(bool success, string error) : this()
        {
            Success = success;
            Errors = new CmdResponseErrorMsg(error);
        }

        /// <summary>
        /// This only marks emptiness; Success stays false.
        /// </summary>
        public CmdResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }

        /// <summary>
        /// Helper method that will deserialize a JSON string into the object
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static CmdResponse Deserialize(string json)
        {
            // Goes through the generic helper, so malformed errors fields are normalised and a
            // failure returns a default object instead of throwing.
            return Deserialize(json, CmdResponseJsonContext.Default.CmdResponse);
        }

        public static string Serialize(CmdResponse data)
        {
            return JsonSerializer.Serialize(data, CmdResponseJsonContext.Default.CmdResponse);
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Fixes malformed "errors.message" JSON fields in the response.
        /// Connect sometimes returns errors.message in incorrect formats, breaking JSON parsing.
        /// This method normalizes both the {body} - newer Connect versions and
        /// {errors} - legacy Connect versions formats.
        /// Also ensures the errors field itself is a valid JSON object ({...}) and never an array ([...]).
        /// </summary>
        /// <param name="json">Raw JSON string from Connect response</param>
        /// <returns>Normalized JSON string with fixed errors field structure</returns>
        protected static string FixMalformedErrorsJson(string json)
        {
            // Rewrites "body":{text} as "errors":{"message":"text"}, e.g. "body":{Bad id} becomes
            // "errors":{"message":"Bad id"}. It only matches when the braces hold no quotes or
            // nested braces.
            const string BODY_PATTERN = @"""body""\s*:\s*\{([^""{}]+)\}";
            json = Regex.Replace(json, BODY_PATTERN, match =>
            {
                var messageValue = match.Groups[1].Value.Trim();
                messageValue = messageValue.Replace("\"", "\\\"").Replace("{", "")
                                                            .Replace("}", "");
                return $"\"errors\":{{\"message\":\"{messageValue}\"}}";
            });
            // Applies the same rewrite to a bare "errors":{text}. A well-formed errors object
            // contains quotes, so it is left unchanged, as is the output of the body pass.
            const string ERRORS_OBJECT_PATTERN = @"""errors""\s*:\s*\{([^""{}]+)\}";
            json = Regex.Replace(json, ERRORS_OBJECT_PATTERN, match =>
            {
                var messageValue = match.Groups[1].Value.Trim();
                messageValue = messageValue.Replace("\"", "\\\"")
                                           .Replace("{", "")
                                           .Replace("}", "");
                return $"\"errors\":{{\"message\":\"{messageValue}\"}}";
            });
            // Drops a stray quote, and an optional ], between the message string and the closing
            // brace. For example, "message":"x""} and "message":"x""]} both become "message":"x"}.
            const string ERRORS_FIX = @"(""errors""\s*:\s*\{\s*""message""\s*:\s*""[^""]*"")("")(\]?)(\})";
            json = Regex.Replace(json, ERRORS_FIX, "$1$4");
            return json;
        }

        /// <summary>
        /// Helper method that will deserialize a JSON string into the object
        /// Handles malformed errors JSON properly
        /// Ensure that we return a proper, new object on any error for better handling
        /// </summary>
        /// <typeparam name="T">Specific type that must inherit from CmdResponse</typeparam>
        /// <param name="json">JSON to deserialize</param>
        /// <param name="jsonTypeInfo">Type info for AOT, server reflection mode supported</param>
        /// <returns></returns>
        protected static T Deserialize<T>(string json, JsonTypeInfo<T> jsonTypeInfo) where T : CmdResponse, new()
        {
            #region Local Objects and Methods
            // This fallback carries RawJSON and has Success false. It is returned for empty input
            // and for any exception.
            T retValue = new T();
            retValue.RawJSON = json;
            retValue.Success = false;
            #endregion

            try
            {
                if (string.IsNullOrEmpty(json))
                    return retValue;

                string finalJsonToParse = FixMalformedErrorsJson(json); // Fix malformed "errors.message" JSON before deserializing
                T? baseRes = JsonSerializer.Deserialize<T>(finalJsonToParse, jsonTypeInfo);
                if (baseRes == null) // Ensure the response isn't null and we have a good object to return
                    baseRes = retValue;
                // RawJSON keeps the text as received and ModifiedJSON keeps what was actually
                // parsed. JSONModified compares the two ignoring case.
                baseRes.RawJSON = json;
                baseRes.ModifiedJSON = finalJsonToParse;
                // An explicit "errors": null would leave Errors null, so it is replaced to keep
                // HasErrors usable.
                baseRes.Errors ??= new CmdResponseErrorMsg();
                // A response that reports success but carries a non-empty error message is treated
                // as a failure.
                baseRes.Success = baseRes.Success & !baseRes.HasErrors; // If we had errors reset the success value to false
                return baseRes;
            }
            catch
            {
                // Parse failures are swallowed, and callers see Success false with an empty
                // Errors.
                return retValue;
            }
        }
        #endregion
    }
}
