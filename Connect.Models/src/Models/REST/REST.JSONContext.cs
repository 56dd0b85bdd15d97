using Connect.Models.REST.Events;
using Connect.Models.REST.Response;
using System.Text.Json.Serialization;
using Connect.Models.REST.Converters;

namespace Connect.Models.JSONContext
{
    [JsonSerializable(typeof(CmdResponse))]
    [JsonSerializable(typeof(CardFormatResponse))]
    [JsonSerializable(typeof(DeviceIdResponse))]
    [JsonSerializable(typeof(DeviceStatusResponse32))]
    [JsonSerializable(typeof(DeviceStatusResponsePlus))]
    [JsonSerializable(typeof(DownloadResponse))]
    [JsonSerializable(typeof(EventDataListResponse))]
    [JsonSerializable(typeof(EventQueueInfoResponse))]
    [JsonSerializable(typeof(GetCardsResponse))]
    [JsonSerializable(typeof(TimeResponse))]
    [JsonSerializable(typeof(HostedConfigResponse32))]
    [JsonSerializable(typeof(HostedConfigResponsePlus))]
    [JsonSerializable(typeof(MultiplePointStatusResponse))]
    [JsonSerializable(typeof(NetworkInformationResponse))]
    [JsonSerializable(typeof(PointStatusResponse))]
    [JsonSerializable(typeof(TimeResponse))]
    [JsonSerializable(typeof(VersionResponse))]
    [JsonSourceGenerationOptions(PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, Converters = [typeof(IPAddressOrStringConverter)])]
    internal partial class CmdResponseJsonContext : JsonSerializerContext
    { }
}
