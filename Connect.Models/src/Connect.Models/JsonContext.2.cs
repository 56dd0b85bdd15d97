using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;

namespace Connect.Models.JSONContext;

///<summary>Defines metadata that the System.Text.Json source generator uses to serialize PointFactory types.</summary>
[JsonSourceGenerationOptions(
	PropertyNamingPolicy=JsonKnownNamingPolicy.Unspecified,
	DefaultIgnoreCondition=JsonIgnoreCondition.WhenWritingNull)]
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

[SuppressMessage("Performance", "CA1806:Do not ignore method results", Justification="Method is empty")]
[SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification="Method is empty")]
internal partial class PointFactoryJsonContext: JsonSerializerContext;
