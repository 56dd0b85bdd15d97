using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.Helpers;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Converters;
using Connect.Models.REST.Response;

namespace Connect.Models.JSONContext;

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

// ReSharper disable once InconsistentNaming
[JsonSourceGenerationOptions(
    WriteIndented = false,
    PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
    GenerationMode = JsonSourceGenerationMode.Serialization | JsonSourceGenerationMode.Metadata,
    Converters = [typeof(IPAddressOrStringConverter)])]
internal partial class CmdResponseJsonContext;
