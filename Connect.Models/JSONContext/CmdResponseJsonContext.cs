#pragma warning disable CS9113 // Parameter is unread.

using Connect.Models.REST.Converters;
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext;

[JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization, Converters = [typeof(IPAddressOrStringConverter)])]
[JsonSerializable(typeof(CardFormatResponse))]
[JsonSerializable(typeof(CmdResponse))]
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
