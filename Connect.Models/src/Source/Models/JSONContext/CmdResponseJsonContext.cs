namespace Connect.Models.JSONContext;

using System.Text.Json.Serialization.Metadata;
using System.Text.Json.Serialization;
using REST.Response.Models;
using REST.Response;
using REST.Converters;

#pragma warning disable SYSLIB1223 // Type and its properties are preserved with DynamicallyAccessedMembersAttribute
#pragma warning disable IL2026 // Calling method '...' can break functionality when trimming application code
#pragma warning disable IL3050 // Calling method '...' can break functionality when AOT compiling.
[JsonSourceGenerationOptions(
WriteIndented = false,
PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase,
GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization,
Converters = [typeof(IPAddressOrStringConverter)]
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

partial class CmdResponseJsonContext : JsonSerializerContext
{

}

#pragma warning restore IL2026 // Calling method '...' can break functionality when trimming application code
#pragma warning restore IL3050 // Calling method '...' can break functionality when AOT compiling.
#pragma warning restore SYSLIB1223 // Type and its properties are preserved with DynamicallyAccessedMembersAttribute
