#nullable disable

using System.Text.Json.Serialization;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;

namespace Connect.Models.JSONContext;

/// <summary>
/// Source-generated JSON serializer context for all point types in the system.
///
/// Each concrete point class is registered below with a JsonSerializableAttribute so the source
/// generator can emit reflection-free serialization code for it. Null values are skipped when writing.
/// </summary>
[JsonSerializable(typeof(AccessServicePoint))]
[JsonSerializable(typeof(AlarmServicePoint))]
[JsonSerializable(typeof(APBCommunicationPoint))]
[JsonSerializable(typeof(APBManagerPoint))]
[JsonSerializable(typeof(ArmingServicePoint))]
[JsonSerializable(typeof(DeviceManagerPoint))]
[JsonSerializable(typeof(DOTLPoint))]
[JsonSerializable(typeof(DriverPoint))]
[JsonSerializable(typeof(ElevatorPoint))]
[JsonSerializable(typeof(EquipmentServicePoint))]
[JsonSerializable(typeof(EventManagerPoint))]
[JsonSerializable(typeof(InputPoint))]
[JsonSerializable(typeof(OutputPoint))]
[JsonSerializable(typeof(TamperPoint))]
[JsonSerializable(typeof(MaxTermPoint))]
[JsonSerializable(typeof(MinTermPoint))]
[JsonSerializable(typeof(PublisherListPoint))]
[JsonSerializable(typeof(ReaderPoint))]
[JsonSerializable(typeof(RelayBoardPoint))]
[JsonSerializable(typeof(ScheduleManagerPoint))]
[JsonSerializable(typeof(SubscriberListPoint))]
[JsonSerializable(typeof(SystemManagerPoint))]
[JsonSerializable(typeof(TriggerPoint))]
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.Unspecified, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
internal partial class PointFactoryJsonContext : JsonSerializerContext;
