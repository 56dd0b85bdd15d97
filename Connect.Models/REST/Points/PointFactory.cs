using System.Text.Json;
using Connect.Models.JSONContext;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;

namespace Connect.Models.REST.Points;

/// <summary>
/// Provides factory methods for creating various types of points from their JSON representation.
/// </summary>
public static class PointFactory
{
    #region Append Here the Point Types for each constructor add it as public const string Name => "Point Types"
    /// <summary>
    /// Represents the access point type used in the system.
    /// </summary>
    public const string ACCESS = "ACCESS";

    /// <summary>
    /// Constant for the alarm point type.
    /// </summary>
    public const string ALARM = "ALARM";

    /// <summary>
    /// Constant for the APB communication point type.
    /// </summary>
    public const string APBCOMMUNICATION = "APBCOMMUNICATION";
    /// <summary>
    /// Each constant is both a key in PointDeserializers and the PointType a point class assigns in
    /// its constructor. A new type therefore needs an entry in both places.
    /// </summary>
    public const string APBMANAGER = "APBMANAGER";
    public const string ARMING = "ARMING";
    public const string DEVICEMANAGER = "DEVICEMANAGER";
    public const string DOTLPOINT = "DOTLPOINT";
    public const string ELEVATOR = "ELEVATOR";
    public const string EQUIPMENT = "EQUIPMENT";
    public const string EVENT = "EVENT";
    public const string IDCDRIVER = "IDCDRIVER";
    public const string LOCALINPUT = "LOCALINPUT";
    public const string LOCALOUTPUT = "LOCALOUTPUT";
    public const string LOCALTAMPER = "LOCALTAMPER";
    public const string MAXTERM = "MAXTERM";
    public const string MINTERM = "MINTERM";
    public const string PUBLISHERLIST = "PUBLISHERLIST";
    public const string READERPORT = "READERPORT";
    public const string RELAYBOARD = "RELAYBOARD";
    public const string SCHEDULE = "SCHEDULE";
    public const string SUBSCRIBERLIST = "SUBSCRIBERLIST";
    public const string SYSMANAGER = "SYSMANAGER";
    public const string TRIGGER = "TRIGGER";
    #endregion

    /// <summary>
    /// Maps point types (exactly as they appear in the JSON "type") to a delegate
    /// that receives the raw JSON and deserializes it using the source-generated
    /// AOT context (e.g. ReaderPoint -> PointFactoryJsonContext.ReaderPoint).
    /// </summary>
    private static readonly Dictionary<string, Func<string, IBasePoint?>> PointDeserializers = new(StringComparer.OrdinalIgnoreCase)
    {
        #region Append Here the Point Types and their corresponding Deserializers in case of new point classes
        { ACCESS, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.AccessServicePoint) },
        { ALARM, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.AlarmServicePoint) },
        { APBCOMMUNICATION, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.APBCommunicationPoint) },
        { APBMANAGER, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.APBManagerPoint) },
        { ARMING, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.ArmingServicePoint) },
        { DEVICEMANAGER, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.DeviceManagerPoint) },
        { DOTLPOINT, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.DOTLPoint) },
        { IDCDRIVER, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.DriverPoint) },
        { ELEVATOR, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.ElevatorPoint) },
        { EQUIPMENT, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.EquipmentServicePoint) },
        { EVENT, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.EventManagerPoint) },
        { LOCALINPUT, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.InputPoint) },
        { LOCALOUTPUT, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.OutputPoint) },
        { LOCALTAMPER, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.TamperPoint) },
        { MAXTERM, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.MaxTermPoint) },
        { MINTERM, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.MinTermPoint) },
        { PUBLISHERLIST, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.PublisherListPoint) },
        { READERPORT, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.ReaderPoint) },
        { RELAYBOARD, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.RelayBoardPoint) },
        { SCHEDULE, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.ScheduleManagerPoint) },
        { SUBSCRIBERLIST, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.SubscriberListPoint) },
        { SYSMANAGER, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.SystemManagerPoint) },
        { TRIGGER, j => JsonSerializer.Deserialize(j, PointFactoryJsonContext.Default.TriggerPoint) },
        #endregion
    };

    /// <summary>
    /// A null point instance returned when deserialization fails.
    /// </summary>
    private static readonly BasePoint NullPoint = new (true);

    /// <summary>
    /// Creates a point from the JSON representation by delegating to the AOT-compatible
    /// source-generated deserializers.
    /// </summary>
    public static IBasePoint? CreatePointFromJson(string json)
    {
        // Blank input is not parsed. It maps straight to NullPoint instead of throwing.
        if (string.IsNullOrWhiteSpace(json))
            return NullPoint;

        try
        {
            using var doc = JsonDocument.Parse(json);
            // Property lookup is case-sensitive, so only "type" is found. A root that is not an
            // object throws here and lands in the catch.
            if (!doc.RootElement.TryGetProperty("type", out var typeElement))
                return NullPoint;

            // GetString throws when "type" is not a string. It returns null for JSON null, which
            // the blank check below covers.
            string pointType = typeElement.GetString();
            if (string.IsNullOrWhiteSpace(pointType))
                return NullPoint;

            // The dictionary ignores case, so "readerport" and "READERPORT" resolve to the same
            // deserializer. Unknown types give NullPoint.
            if (!PointDeserializers.TryGetValue(pointType, out var deserializer))
                return NullPoint;

            // The full original JSON is deserialized again, so each payload is parsed twice. A
            // null result is also mapped to NullPoint.
            return deserializer(json) ?? NullPoint;
        }
        catch
        {
            // Every failure becomes the shared NullPoint, including a payload value that does not
            // fit its property type. This method never throws and never returns null.
            return NullPoint;
        }
    }

    /// <summary>
    /// Reads an envelope shaped {"body":{"points":[...]}}. A missing body, missing points or a
    /// non-array points value returns an empty list, not an error.
    /// </summary>
    public static List<IBasePoint> CreatePointsFromWrappedJson(string json)
    {
        List<IBasePoint> points = [];
        if (string.IsNullOrWhiteSpace(json)) return points;

        try
        {
            using var doc = JsonDocument.Parse(json);
            if (!doc.RootElement.TryGetProperty("body", out var body)) return points; // No body, no points

            if (!body.TryGetProperty("points", out var pointsArray) || pointsArray.ValueKind != JsonValueKind.Array) 
                return points; // No points array, no points
            foreach (var pointElement in pointsArray.EnumerateArray())
            {
                // Each element is turned back into text and parsed again. A bad element yields
                // NullPoint rather than an exception, so the batch continues, and only points
                // whose IsEmpty is false are kept.
                IBasePoint p = CreatePointFromJson(pointElement.GetRawText());
                if (!p.IsEmpty)
                    points.Add(p);
            }
        }
        catch
        {
            // Only envelope failures reach here, such as invalid JSON or a root or body that is
            // not an object.
            throw new JsonException("Failed to parse points from JSON: " + json);
        }

        return points;
    }
}
