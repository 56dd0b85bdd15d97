/*
 * Defines the payloads used to send and receive controller points over REST. PointListContract
 * wraps a list of IBasePoint. Its static SerializationOptions add polymorphism, so each listed
 * concrete point type is written with a type discriminator equal to its class name and is read
 * back as that type. PointOverride applies one status and value pair to a set of point IDs.
 * PointStatus extends SinglePoint, which carries only a point ID, with a byte status.
 */
using RENLABEX.EntityLayer.REST.Interfaces;
using RENLABEX.EntityLayer.REST.Points;
using RENLABEX.EntityLayer.REST.Points.Psuedo;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace RENLABEX.EntityLayer.REST;

public class PointListContract
{
    /// <summary>
    /// Starts as an empty list, so the single-point constructor can add to it and callers never see
    /// null.
    /// </summary>
    public List<IBasePoint> Points { get; set; } = [];

    public PointListContract() { }

    /// <summary>
    /// Keeps the caller's list instance rather than copying it, so later changes to that list show
    /// up in Points.
    /// </summary>
    public PointListContract(List<IBasePoint> points) { Points = points; }

    public PointListContract(IBasePoint points)
    {
        Points.Add(points);
    }

    /// <summary>
    /// Shared by every caller because the field is static; the resolver modifier below is what lets
    /// interface-typed points round-trip.
    /// </summary>
    public static JsonSerializerOptions SerializationOptions = new()
    {
        WriteIndented = false,
        TypeInfoResolver = new DefaultJsonTypeInfoResolver
        {
            Modifiers =
            {
                typeInfo =>
                {
                    // Only the IBasePoint contract is changed. A new point class must be added to
                    // this list, or serializing it through the interface fails and its
                    // discriminator cannot be read back.
                    if (typeInfo.Type == typeof(IBasePoint))
                        typeInfo.PolymorphismOptions = new JsonPolymorphismOptions
                        {
                            DerivedTypes =
                            {
                                new JsonDerivedType(typeof(AccessServicePoint), "AccessServicePoint"),
                                new JsonDerivedType(typeof(AlarmServicePoint), "AlarmServicePoint"),
                                new JsonDerivedType(typeof(APBCommunicationPoint), "APBCommunicationPoint"),
                                new JsonDerivedType(typeof(APBManagerPoint), "APBManagerPoint"),
                                new JsonDerivedType(typeof(DeviceManagerPoint), "DeviceManagerPoint"),
                                new JsonDerivedType(typeof(DOTLPoint), "DOTLPoint"),
                                new JsonDerivedType(typeof(DriverPoint), "DriverPoint"),
                                new JsonDerivedType(typeof(EventManagerPoint), "EventManagerPoint"),
                                new JsonDerivedType(typeof(InputPoint), "InputPoint"),
                                new JsonDerivedType(typeof(MaxTermPoint), "MaxTermPoint"),
                                new JsonDerivedType(typeof(MinTermPoint), "MinTermPoint"),
                                new JsonDerivedType(typeof(OutputPoint), "OutputPoint"),
                                new JsonDerivedType(typeof(PublisherListPoint), "PublisherListPoint"),
                                new JsonDerivedType(typeof(ReaderPoint), "ReaderPoint"),
                                new JsonDerivedType(typeof(ScheduleManagerPoint), "ScheduleManagerPoint"),
                                new JsonDerivedType(typeof(SubscriberListPoint), "SubscriberListPoint"),
                                new JsonDerivedType(typeof(SystemManagerPoint), "SystemManagerPoint"),
                                new JsonDerivedType(typeof(TamperPoint), "TamperPoint"),
                                new JsonDerivedType(typeof(TriggerPoint), "TriggerPoint"),

                                //Pseudo point types
                                new JsonDerivedType(typeof(ArmingServicePoint), "ArmingServicePoint"),
                                new JsonDerivedType(typeof(ElevatorPoint), "ElevatorPoint"),
                                new JsonDerivedType(typeof(EquipmentServicePoint), "EquipmentServicePoint"),
                                new JsonDerivedType(typeof(RelayBoardPoint), "RelayBoardPoint")
                            }
                        };
                }
            }
        }
    };
}

public class PointOverride
{
    public int Status { get; set; }
    public int Value { get; set; }
    public List<int> PointIds { get; set; }

    public PointOverride()
    {
        PointIds = [];
        Value = 0;
        Status = 0;
    }

    /// <summary>
    /// Chains to the default constructor first, so PointIds exists before the ID is added.
    /// </summary>
    public PointOverride(int pointId) : this()
    {
        PointIds.Add(pointId);
    }

    public void SetValues(int status, int value)
    {
        Status = status;
        Value = value;
    }
}

public class PointStatus : SinglePoint
{
    public byte Status { get; set; }

    public PointStatus() { Status = 0; }

    /// <summary>
    /// Status is left at its default of 0.
    /// </summary>
    public PointStatus(int pointId) : base(pointId) { }

    public PointStatus(int pointId, byte status) : base(pointId)
    {
        Status = status;
    }
}

/// <summary>
/// Base for payloads that identify one point; PointId is 0 when not given.
/// </summary>
public class SinglePoint
{
    public int PointId { get; set; }

    public SinglePoint() { PointId = 0; }

    public SinglePoint(int pointId)
    {
        PointId = pointId;
    }
}
