/*
 * Adds a DatabaseEntry read from "body" to the base reply fields. The explicit base() call changes
 * nothing: the base constructor runs anyway and leaves Success false and Errors empty.
 */
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response
{
    /// <summary>
    /// Response to GetDatabase
    /// </summary>
    public sealed class DatabaseResponse : CmdResponse
    {
        [JsonPropertyName("body")]
        public DatabaseEntry Body { get; set; }

        #region Public Methods
        public DatabaseResponse() : base() 
        {
            Body = new DatabaseEntry();
        }

        public DatabaseResponse(bool isEmpty) : this()
        {
            IsEmpty = isEmpty;
        }
        #endregion
    }
}
