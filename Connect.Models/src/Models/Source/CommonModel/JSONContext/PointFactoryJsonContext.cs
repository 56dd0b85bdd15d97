using System.Text.Json.Serialization;

using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;

namespace Connect.Models.JSONContext;

/// <summary>
/// Source-generated JSON context for all point model types.
/// Import into any JsonSerializerOptions via: options.TypeInfoResolverChain.Insert(0, PointFactoryJsonContext.Default)
/// This gives connectPLUS-specific serialization: null suppression, recordInfo rename, etc.
/// </summary>
[JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.Unspecified, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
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
internal partial class PointFactoryJsonContext : JsonSerializerContext;
