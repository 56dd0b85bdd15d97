/*
 * Uses the System.Text.Json source generator to build serialization metadata at compile time for
 * each point type listed below. Code can serialize and deserialize these types through this
 * context without runtime reflection. The generator fills in the empty partial class body. The
 * options apply to every listed type: property names stay as declared in C#, and null-valued
 * properties are left out when writing.
 */
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext
{
    // Each attribute registers one root type, and types reachable through its properties get
    // metadata too. A point type not registered or reachable here cannot be handled through this
    // context.
    [JsonSerializable (typeof (Connect.Models.REST.Points.AccessServicePoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.AlarmServicePoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.APBCommunicationPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.APBManagerPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.Pseudo.ArmingServicePoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.DeviceManagerPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.DOTLPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.DriverPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.Pseudo.ElevatorPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.Pseudo.EquipmentServicePoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.EventManagerPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.InputPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.OutputPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.TamperPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.MaxTermPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.MinTermPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.PublisherListPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.ReaderPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.Pseudo.RelayBoardPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.ScheduleManagerPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.SubscriberListPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.SystemManagerPoint))]
    [JsonSerializable (typeof (Connect.Models.REST.Points.TriggerPoint))]
    [JsonSourceGenerationOptions (
        PropertyNamingPolicy = JsonKnownNamingPolicy.Unspecified,
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
    internal partial class PointFactoryJsonContext : JsonSerializerContext
    {
    }
}
