/*
 * Turns JSON text into typed point objects. A case-insensitive map from the type-name constants to
 * concrete point classes picks the target class. CreatePointFromJson parses the text, reads its
 * "type" property, looks up the class and deserializes the whole text into it. Whenever a step
 * fails, it returns a fresh BasePoint(false) instead. CreatePointsFromWrappedJson walks
 * body.points and sends each element's raw text through CreatePointFromJson, and several point
 * constructors assign these same constants to PointType.
 */
using System.Text.Json;
using RENLABEX.EntityLayer.Enums;
using RENLABEX.EntityLayer.REST.Interfaces;
using RENLABEX.EntityLayer.REST.Points.Psuedo;

namespace RENLABEX.EntityLayer.REST.Points
{
    /// <summary>
    /// Factory class to create point instances from JSON
    /// </summary>
    public static class PointFactory
    {
        /// <summary>
        /// Dictionary mapping point type names to their corresponding class types
        /// </summary>
        private static readonly Dictionary<string, Type> PointTypeMap = new(StringComparer.OrdinalIgnoreCase)
        {
            { PointFactory.ACCESS, typeof(AccessServicePoint) },
            { PointFactory.ALARM, typeof(AlarmServicePoint) },
            { PointFactory.APBCOMMUNICATION, typeof(APBCommunicationPoint) },
            { PointFactory.APBMANAGER, typeof(APBManagerPoint) },
            { PointFactory.ARMING, typeof(ArmingServicePoint) },
            { PointFactory.DEVICEMANAGER, typeof(DeviceManagerPoint) },
            { PointFactory.DOTLPOINT, typeof(DOTLPoint) },
            { PointFactory.IDCDRIVER, typeof(DriverPoint) },
            { PointFactory.ELEVATOR, typeof(ElevatorPoint) },
            { PointFactory.EQUIPMENT, typeof(EquipmentServicePoint) },
            { PointFactory.EVENT, typeof(EventManagerPoint) },
            { PointFactory.LOCALINPUT, typeof(InputPoint) },
            { PointFactory.LOCALOUTPUT, typeof(OutputPoint) },
            { PointFactory.LOCALTAMPER, typeof(TamperPoint) },
            { PointFactory.MAXTERM, typeof(MaxTermPoint) },
            { PointFactory.MINTERM, typeof(MinTermPoint) },
            { PointFactory.PUBLISHERLIST, typeof(PublisherListPoint) },
            { PointFactory.READERPORT, typeof(ReaderPoint) },
            { PointFactory.RELAYBOARD, typeof(RelayBoardPoint) },
            { PointFactory.SCHEDULE, typeof(ScheduleManagerPoint) },
            { PointFactory.SUBSCRIBERLIST, typeof(SubscriberListPoint) },
            { PointFactory.SYSMANAGER, typeof(SystemManagerPoint) },
            { PointFactory.TRIGGER, typeof(TriggerPoint) }
        };

        /// <summary>
        /// Creates a point instance from JSON string
        /// </summary>
        /// <param name="json">JSON string containing point data</param>
        /// <returns>Created point instance or BasePoint if type not recognized</returns>
        public static IBasePoint CreatePointFromJson(string json)
        {
            // One fallback instance is built up front and returned from every early exit and from
            // the catch, so callers get a non-null point for empty, malformed or unrecognised
            // input.
            var basePoint = new BasePoint(false);
            if (string.IsNullOrWhiteSpace(json))
                return basePoint;
            try
            {
                using var document = JsonDocument.Parse(json);
                var root = document.RootElement;

                // The property name lookup is case-sensitive, so only "type" is found. If the root
                // is not an object, TryGetProperty throws, and the catch returns the base point.
                if (!root.TryGetProperty("type", out var typeElement))
                    return basePoint; // No type specified, return base point

                // GetString throws when the value is not a JSON string (for example the number 5),
                // and that too ends in the base point.
                var pointType = typeElement.GetString();
                if (string.IsNullOrWhiteSpace(pointType))
                    return basePoint; // Invalid type, return base point

                // The value lookup ignores case, so "trigger" and "TRIGGER" both resolve to
                // TriggerPoint.
                if (!PointTypeMap.TryGetValue(pointType, out var pointTypeClass))
                    return basePoint; // Type not mapped, return base point
                
                // With no naming policy, properties without JsonPropertyName must match the C#
                // name exactly, because matching stays case-sensitive. ArmingServicePoint, for
                // instance, expects "StatusSubscriber".
                var serializeOptions = new JsonSerializerOptions
                {
                    PropertyNamingPolicy = null,
                    DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull
                };

                // The full text is parsed again here, this time into the mapped class. Properties
                // that the class lacks are skipped.
                var point = JsonSerializer.Deserialize(json, pointTypeClass, serializeOptions); // Deserialize to specific type
                if (point == null)
                    return basePoint; // Deserialization failed, return base point

                // If a mapped class did not implement IBasePoint, the cast would throw and the
                // catch would hand back the base point.
                return (IBasePoint)point;

            }
            catch
            {
                // If parsing fails, return a generic BasePoint
                return basePoint;
            }
        }

        /// <summary>
        /// Expects {"body":{"points":[...]}}. A missing body or points that is not an array gives
        /// an empty list, while invalid JSON raises a JsonException.
        /// </summary>
        public static List<IBasePoint> CreatePointsFromWrappedJson(string json)
        {
            var points = new List<IBasePoint>();
            if (string.IsNullOrWhiteSpace(json))
                return points;
            try
            {
                using var document = JsonDocument.Parse(json);
                var root = document.RootElement;
                if (!root.TryGetProperty("body", out var bodyElement))
                    return points; // No body found, return empty list
                // If body is not an object, TryGetProperty throws, and the catch below converts
                // this into a JsonException.
                if (!bodyElement.TryGetProperty("points", out var pointsElement) || pointsElement.ValueKind != JsonValueKind.Array)
                    return points; // No points array found, return empty list
                foreach (var pointElement in pointsElement.EnumerateArray())
                {
                    // CreatePointFromJson never returns null, so the list gets one entry per array
                    // element. Elements that cannot be mapped arrive as base points rather than
                    // being dropped.
                    var point = CreatePointFromJson(pointElement.GetRawText());
                    if (point != null)
                        points.Add(point);
                }
            }
            catch
            {
                // The whole input text is embedded in the message, and the original exception is
                // not attached.
                throw new JsonException("Failed to parse points from JSON: " + json);
            }
            return points;
        }

        // Constants for point type names - ordered alphabetically
        public const string ACCESS = "ACCESS";
        /// <summary>
        /// These values are the map keys and the PointType values that point constructors set;
        /// because the map ignores case, two names differing only in case would collide.
        /// </summary>
        public const string ALARM = "ALARM";
        public const string APBCOMMUNICATION = "APBCOMMUNICATION";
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
    }
}
