namespace Connect.Models.Enums;

/// <summary>
/// Enumerates the eIDC/IDC one-one-one communication points.
/// </summary>
public enum PointType : ushort
{
    /// <summary>
    /// The null
    /// </summary>
    Null = 0,
    /// <summary>
    /// The device driver    (1)
    /// </summary>
    DeviceDriver,
    /// <summary>
    /// The UIF task     (2)
    /// </summary>
    UIFTask,
    /// <summary>
    /// The subscriber list      (3)
    /// </summary>
    SubscriberList,
    /// <summary>
    /// The publishers list      (4)
    /// </summary>
    PublishersList,
    /// <summary>
    /// The output       (5)
    /// </summary>
    Output,
    /// <summary>
    /// The input        (6)
    /// </summary>
    Input,
    /// <summary>
    /// The cardreader       (7)
    /// </summary>
    Cardreader,
    /// <summary>
    /// The maximum term     (8)
    /// </summary>
    MaxTerm,
    /// <summary>
    /// The minimum term     (9)
    /// </summary>
    MinTerm,
    /// <summary>
    /// The event manager        (10)
    /// </summary>
    EventManager,
    /// <summary>
    /// The schedule manager     (11)
    /// </summary>
    ScheduleManager,
    /// <summary>
    /// The tamper input     (12)
    /// </summary>
    TamperInput,
    /// <summary>
    /// The system manager       (13)
    /// </summary>
    SystemManager,
    /// <summary>
    /// The trigger        (14)
    /// </summary>
    Trigger,
    /// <summary>
    /// The access service       (15)
    /// </summary>
    AccessService,
    /// <summary>
    /// The anti passback manager        (16)
    /// </summary>
    AntiPassbackManager,
    /// <summary>
    /// The anti passback communication  (17)
    /// </summary>
    [Obsolete]
    AntiPassbackCommunication,
    /// <summary>
    /// The device manager       (18)
    /// </summary>
    [Obsolete]
    DeviceManager,
    /// <summary>
    /// The cross reference publisher    (19)
    /// </summary>
    [Obsolete]
    XRefPublisher,
    /// <summary>
    /// The cross reference subscriber   (20)
    /// </summary>
    [Obsolete]
    XRefSubscriber,
    /// <summary>
    /// The alarm service        (21)
    /// </summary>
    AlarmService,
    /// <summary>
    /// The equipment service        (22)
    /// </summary>
    EquipmentService,
    /// <summary>
    /// The door open too long       (23)
    /// </summary>
    DoorOpenTooLong,
    /// <summary>
    /// The arming service       (24)
    /// </summary>
    ArmingService,
    /// <summary>
    /// The floor trigger        (25)
    /// </summary>
    FloorTrigger = 25,
    /// <summary>
    /// The device check manager     (26)
    /// </summary>
    DCManager,
    /// <summary>
    /// The relay board      (27)
    /// </summary>
    RelayBoard,
    /// <summary>
    /// The elevator service      (28)
    /// </summary>
    ElevatorService
}
