/*
 * Models a local output point with three flag masks and zeroed subscriber, publisher, delay and
 * floor defaults. The five-argument constructor adds the index, the reference offset, the driver,
 * the operating mode and the output number. The six-argument overload chains through it to add a
 * publisher id, which is passed fifth, before the number.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;
using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class OutputPoint : BasePoint
{
    const PointFlagMasks FLAGS =
        POINTFORCE_MASK |
        FORCEEVENT_MASK |
        POINTENABLED_MASK;

    [JsonPropertyName("outputSubscriberList")]
    public int OutputSubscriberList { get; set; }
    [JsonPropertyName("outputPublisherList")]
    public int OutputPublisherList { get; set; }
    [JsonPropertyName("outputOperationMode")]
    public int OutputOperationMode { get; set; }
    [JsonPropertyName("outputOperationDelay")]
    public int OutputOperationDelay { get; set; }
    [JsonPropertyName("outputPointNo")]
    public int OutputPointNo { get; set; }
    [JsonPropertyName("floorNumber")]
    public int FloorNumber { get; set; }

    public OutputPoint() : base()
    {
        PointType = "LOCALOUTPUT";
        Description = "Output";
        PointFlag = (int)FLAGS;
        
        OutputOperationDelay = 0;
        OutputSubscriberList = 0;
        OutputPublisherList = 0;
        FloorNumber = 0;
    }

    public OutputPoint(int index, int offset, int driver, OutputMode mode, int number) : this()
    {
        PointId = Index = index;
        PointRefNo = offset;
        PointDriver = driver;
        // The enum is narrowed to ushort and then widened to int, so only its low 16 bits are
        // kept.
        OutputOperationMode = (ushort)mode;
        OutputPointNo = number;
    }

    /// <summary>
    /// For example, new OutputPoint(2, 8, 1, mode, 30, 4) gives Index 2, PointRefNo 8, PointDriver
    /// 1, OutputPointNo 4 and OutputPublisherList 30.
    /// </summary>
    public OutputPoint(int index, int offset, int driver, OutputMode mode, int publisherPointId, int number) : this(index,
        offset, driver, mode, number)
        => OutputPublisherList = publisherPointId;

    public override string ToString()
        => $"{base.ToString()}, OutputSubscriberList: {OutputSubscriberList}, OutputPublisherList: {OutputPublisherList}, OutputOperationMode: {OutputOperationMode}, OutputOperationDelay: {OutputOperationDelay}, OutputPointNo: {OutputPointNo}, FloorNumber: {FloorNumber}";
}
