using System.Text.Json.Serialization;

namespace Connect.Models.REST.Response;

/// <summary>
/// Represents point status information grouped for multiple points
/// </summary>
public record MultiplePointStatusResponse : CmdResponse<PointStatusResponse.PointStatus[]?>
{
    /// <summary>
    /// This is computed, so it is kept out of JSON. A null Status falls back to
    /// EmptyPointsSelected().
    /// </summary>
    [JsonIgnore]
    public PointStatusResponse.PointStatus[] Points => Status ?? EmptyPointsSelected();
}
