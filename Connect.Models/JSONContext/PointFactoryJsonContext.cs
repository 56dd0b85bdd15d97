using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext
{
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
    internal partial class PointFactoryJsonContext : JsonSerializerContext
    {
    }
}
