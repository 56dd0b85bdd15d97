using System.Text.Json.Serialization;
using Connect.Models.REST.Converters;
using Connect.Models.REST.Response;

namespace Connect.Models.JSONContext
{
    [JsonSourceGenerationOptions(
    GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
    WriteIndented = false,
    Converters =
        [
            typeof(IPAddressOrStringConverter)
        ]
    )]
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
    internal partial class CmdResponseJsonContext : JsonSerializerContext;
}
