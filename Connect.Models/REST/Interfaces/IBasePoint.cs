using Connect.Models.Enums;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.Interfaces;

/// <summary>
/// common elements to all point request contract model
/// </summary>
[JsonPolymorphic(TypeDiscriminatorPropertyName = "$type")]
[JsonDerivedType(typeof(AccessServicePoint), nameof(AccessServicePoint))]
[JsonDerivedType(typeof(AlarmServicePoint), nameof(AlarmServicePoint))]
[JsonDerivedType(typeof(APBCommunicationPoint), nameof(APBCommunicationPoint))]
[JsonDerivedType(typeof(APBManagerPoint), nameof(APBManagerPoint))]
[JsonDerivedType(typeof(DeviceManagerPoint), nameof(DeviceManagerPoint))]
[JsonDerivedType(typeof(DOTLPoint), nameof(DOTLPoint))]
[JsonDerivedType(typeof(DriverPoint), nameof(DriverPoint))]
[JsonDerivedType(typeof(EventManagerPoint), nameof(EventManagerPoint))]
[JsonDerivedType(typeof(InputPoint), nameof(InputPoint))]
[JsonDerivedType(typeof(MaxTermPoint), nameof(MaxTermPoint))]
[JsonDerivedType(typeof(MinTermPoint), nameof(MinTermPoint))]
[JsonDerivedType(typeof(OutputPoint), nameof(OutputPoint))]
[JsonDerivedType(typeof(PublisherListPoint), nameof(PublisherListPoint))]
[JsonDerivedType(typeof(ReaderPoint), nameof(ReaderPoint))]
[JsonDerivedType(typeof(ScheduleManagerPoint), nameof(ScheduleManagerPoint))]
[JsonDerivedType(typeof(SubscriberListPoint), nameof(SubscriberListPoint))]
[JsonDerivedType(typeof(SystemManagerPoint), nameof(SystemManagerPoint))]
[JsonDerivedType(typeof(TamperPoint), nameof(TamperPoint))]
[JsonDerivedType(typeof(TriggerPoint), nameof(TriggerPoint))]
[JsonDerivedType(typeof(ArmingServicePoint), nameof(ArmingServicePoint))] // Special Point
[JsonDerivedType(typeof(ElevatorPoint), nameof(ElevatorPoint))]         // Special Point
[JsonDerivedType(typeof(EquipmentServicePoint), nameof(EquipmentServicePoint))] // Special Point
[JsonDerivedType(typeof(RelayBoardPoint), nameof(RelayBoardPoint))]         // Special Point
public interface IBasePoint
{
    /// <summary>
    /// The PointType of this point.
    /// </summary>
    string PointType { get; set; }
    /// <summary>
    /// position in it's own oop database.
    /// </summary>
    int Index { get; set; }
    /// <summary>
    /// Embedded point information
    /// </summary>
    int RecordInfo { get; set; }
    /// <summary>
    /// The Device ID location at which the point sits in it's database
    /// </summary>
    int DeviceId { get; set; }
    /// <summary>
    /// The ID for this point that other points use to refer to this point.
    /// Range: (unsigned int) 0 to 65,535
    /// </summary>
    int PointId { get; set; }
    /// <summary>
    /// refno of point, is the physical board number and must not change!!!
    /// </summary>
    int PointRefNo { get; set; }
    /// <summary>
    /// Pointers to Driver designator
    /// </summary>
    int PointDriver { get; set; }
    /// <summary>
    /// UPPER BYTE Special point flags:
    /// LOWER BYTE a location to store information for this point.
    /// </summary>
    int PointFlag { get; set; }
    /// <summary>
    /// Value of the state machine associated with this point
    /// </summary>
    int PointStatus { get; set; }
    /// <summary>
    /// Time a point is scheduled for
    /// </summary>
    int PointTick { get; set; }
    /// <summary>
    /// For some points, this signals that the point is no longer backed by database state.
    /// </summary>
    [JsonIgnore]
    public bool IsEmpty { get; set; }
    // Excluded from JSON, like IsEmpty, so it is neither written nor read. The "$type"
    // discriminator on this interface is taken from each derived class name via nameof. Renaming a
    // point class therefore changes the stored type name, and JSON written under the old name no
    // longer maps to a type. A new point class must also be listed with its own JsonDerivedType
    // attribute to serialize polymorphically.
    [JsonIgnore]
    string Description { get; set; }
}
