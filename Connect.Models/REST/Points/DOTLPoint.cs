/*
 * Models a door-open-too-long point. Its flags leave out INITIALTICK_MASK, and PointTick stays at
 * the base value of 0. The parameterless constructor sets the mode and the two delay defaults, and
 * the four-argument overload then fills in the index and the three publisher and subscriber links.
 */
using System.Text.Json.Serialization;
using Connect.Models.Enums;
using Connect.Models.REST.Interfaces;
using static Connect.Models.Enums.PointFlagMasks;

namespace Connect.Models.REST.Points;

public sealed class DOTLPoint : BasePoint
{
    const PointFlagMasks FLAGS =
        POLLEVENT_MASK |
        FORCEEVENT_MASK |
        POINTENABLED_MASK;

    [JsonPropertyName("dotlDelay")]
    public int DOTLDelay { get; set; }
    [JsonPropertyName("dotlMode")]
    public int DOTLMode { get; set; }
    [JsonPropertyName("dotlPublisher")]
    public int DOTLPublisher { get; set; }
    [JsonPropertyName("dotlSubscriber")]
    public int DOTLSubscriber { get; set; }
    [JsonPropertyName("servicePublisher")]
    public int ServicePublisher { get; set; }
    [JsonPropertyName("warningDelay")]
    public int WarningDelay { get; set; }

    public DOTLPoint() : base()
    {
        PointType = "DOTLPOINT";
        Description = "Door Open Too Long Point";

        PointFlag = (int)FLAGS; // 37888 
        
        DOTLMode = 1;
        DOTLDelay = 60;
        DOTLPublisher = 0;
        DOTLSubscriber = 0;
        ServicePublisher = 0;
        WarningDelay = 30;
    }
    
    /// <summary>
    /// Positional order matters: new DOTLPoint(5, 10, 11, 12) gives PointId and Index 5,
    /// ServicePublisher 10, DOTLSubscriber 11 and DOTLPublisher 12, while DOTLDelay 60 and
    /// WarningDelay 30 are kept.
    /// </summary>
    public DOTLPoint(int index, int servicePublisher, int subscriber, int publisher) : this()
    {
        PointType = "DOTLPOINT";
        PointId = Index = index;
        ServicePublisher = servicePublisher;
        DOTLSubscriber = subscriber;
        DOTLPublisher = publisher;
    }
    
    public override string ToString()
        => $"{base.ToString()}, DOTLDelay: {DOTLDelay}, DOTLMode: {DOTLMode}, DOTLPublisher: {DOTLPublisher}, DOTLSubscriber: {DOTLSubscriber}, ServicePublisher: {ServicePublisher}, WarningDelay: {WarningDelay}";
}
