using Connect.Library;
using Connect.Models.Enums;
using Connect.Models.JSONContext;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response To Login Request
    /// </summary>
    public sealed class GarbeniaLoginContract
    {
        /// <summary>
        /// Auth token.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Id of the user.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Role of the user
        /// </summary>
        public string Role { get; set; }

        /// <summary>
        /// Error message if applicable; otherwise empty
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Set if the user is an integration user; false if not
        /// </summary>
        public bool IsIntegrator { get; set; }

        /// <summary>
        /// OriginClient representation of Role
        /// </summary>
        [JsonIgnore]
        public Role OCRole => GetRoleValue(Role);

        #region Public Methods
        /// <summary>
        /// Creates a new instance of LoginResponse.
        /// </summary>
        public GarbeniaLoginContract()
        {
            // Every string starts empty, not null, so an unset field reads as empty.
            Token = string.Empty;
            UserId = 0;
            Role = string.Empty;
            Error = string.Empty;
            IsIntegrator = false;
        }

        /// <summary>
        /// Creates a new instance of LoginResponse with an error message.
        /// </summary>
        /// <param name="error">Error encountered barring login to Garbenia</param>
        public GarbeniaLoginContract(string error) : this()
        {
            // Token stays empty and UserId 0, so only Error carries the failure.
            Error = error;
        }

        /// <summary>
        /// Returns value of role that reflect OriginClients use of that value in "IConnect.GetGarbeniaLogin()"
        /// </summary>
        /// <param name="role">Value of role retreived from call to Garbenia</param>
        /// <returns>OriginClient understanding of that value</returns>
        public static Role GetRoleValue(string role)
        {
            // Case-sensitive match; a numeric string also parses even when no member has that
            // value. Null, empty or unknown names fall back to User.
            if (Enum.TryParse(role, out Role r))
                return r;
            else
                return Connect.Models.Enums.Role.User;
        }

        /// <summary>
        /// Will take raw JSON from the response and return an GarbeniaLoginContract
        /// </summary>
        /// <param name="json">HttpResponseMessage payload, more or less</param>
        /// <returns>Object with values from JSON file; otherwise an error mesage will be returned to the client.</returns>
        public static GarbeniaLoginContract Deserialize(string json)
        {
            // Null or empty input returns an error contract rather than throwing.
            if (string.IsNullOrEmpty(json))
                return new GarbeniaLoginContract(DisplayStrings.UnableToParse_Login);
            try
            {
                // A literal JSON null deserializes to null and is turned into the same error
                // contract.
                return JsonSerializer.Deserialize(json, LoginJsonContext.Default.GarbeniaLoginContract) ?? new GarbeniaLoginContract(DisplayStrings.UnableToParse_Login);
            }
            catch
            {
                // Any parse failure lands here; an HTML reply yields its page title as Error.
                if (json.Contains("<html", StringComparison.OrdinalIgnoreCase))
                    return new GarbeniaLoginContract(ExtractHtmlErrorTitle(json));
                else
                    return new GarbeniaLoginContract(DisplayStrings.UnableToParse_Login);
            }
        }

        /// <summary>
        /// Serializes to returned object JSON for transport out of the API
        /// </summary>
        /// <param name="data">Valid object to be serialized</param>
        /// <returns>Contents as JSON string otherwise an empty string on error</returns>
        public static string Serialize(GarbeniaLoginContract data)
        {
            return JsonSerializer.Serialize(data, LoginJsonContext.Default.GarbeniaLoginContract);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Detects if content is HTML and extracts the title if it is; otherwise returns the content as-is.
        /// </summary>
        /// <param name="htmlContent">Content to inspect</param>
        /// <returns>HTML title if content is HTML; otherwise the original content</returns>
        private static string ExtractHtmlErrorTitle(string htmlContent)
        {
            // Returns content unchanged when empty, when it does not start with a tag after
            // leading whitespace, or when either title tag is missing.
            if (string.IsNullOrEmpty(htmlContent))
                return htmlContent;

            // Check if content is HTML by looking for tags
            if (!htmlContent.TrimStart().StartsWith("<", StringComparison.OrdinalIgnoreCase))
                return htmlContent;

            // Extract title content using simple string manipulation
            var titleStart = htmlContent.IndexOf("<title>", StringComparison.OrdinalIgnoreCase);
            if (titleStart == -1)
                return htmlContent; // No title tag found

            // 7 is the length of "<title>". For "<title> Oops </title>" at index 0: start 7, end
            // 13, length 6, result "Oops".
            titleStart += 7; // Skip past "<title>"
            // Search starts after the opening tag, case-insensitively, so an earlier "</title>"
            // cannot match.
            var titleStart2 = htmlContent.IndexOf("</title>", titleStart, StringComparison.OrdinalIgnoreCase);

            if (titleStart2 == -1)
                return htmlContent; // No closing title tag found

            Int32 titleLeng = titleStart2 - titleStart;
            string title = htmlContent.Substring(titleStart, titleLeng);
            return title.Trim();
        }
        #endregion
    }
}
