using System.Text.Json.Serialization;

using static Connect.Models.REST.Points.PointFactory;

namespace Connect.Models.REST.Points.Pseudo;

/// <summary>
/// Represents a relay board point that manages remote relay board communication.
/// Handles RS-485 serial communication with relay boards for remote input monitoring and relay control.
/// </summary>
public sealed class RelayBoardPoint : BasePoint
{
    /// <summary>
    /// Gets or sets the subscriber point ID containing the relay data to be sent to the board.
    /// Used for controlling relay outputs on the remote relay board.
    /// </summary>
    [JsonPropertyName("boardAddress")]
    public ushort BoardAddress { get; set; }

    /// <summary>
    /// Gets or sets the publisher point ID for storing input data received from the board.
    /// Contains the input states from the remote relay board.
    /// </summary>
    [JsonPropertyName("inputs")]
    public List<byte> Inputs { get; set; }

    /// <summary>
    /// Gets or sets the subscriber point ID containing the relay status data received from the board.
    /// Contains the current relay output states from the remote relay board.
    /// </summary>
    [JsonPropertyName("relays")]
    public List<byte> Relays { get; set; }

    /// <summary>
    /// Initializes a new instance of the RelayBoardPoint class with default configuration.
    /// Sets the point type to RELAYBOARD for remote relay board communication.
    /// </summary>
    public RelayBoardPoint()
    {
        // Matches the PointFactory key that routes RELAYBOARD JSON to this class.
        PointType = RELAYBOARD;
        // Inputs and Relays are byte lists, so each JSON element must lie in 0–255. A value such
        // as 256 fails deserialization, and PointFactory yields NullPoint. Unlike byte[],
        // List<byte> is read and written as a number array without a converter.
        Inputs = [];
        Relays = [];
    }

    /// <summary>
    /// Returns a string representation of the relay board point with all configuration details.
    /// Includes input and output data point references for relay board communication.
    /// </summary>
    /// <returns>A formatted string containing the relay board point's configuration details.</returns>
    public override string ToString() =>
        $"{base.ToString()}, " +
        $"BoardAddress: {BoardAddress}, " +
        $"Inputs: [{string.Join(", ", Inputs)}], " +
        $"Relays: [{string.Join(", ", Relays)}]";
}
