/*
 * Declares a System.Text.Json source-generation context, so the compiler generates serialization
 * code for the command response models at build time rather than through runtime reflection. The
 * generator fills in the partial class, and callers pass it or one of its generated type-info
 * properties to JsonSerializer. The generated code writes camelCase property names without
 * indentation and uses IPAddressOrStringConverter for the property types that converter handles.
 */
using System;
using System.Buffers;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.Entities.ListClasses;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Converters;
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;
using System.Net.Sockets;
namespace Connect.Models.JSONContext
{
    // Each JsonSerializable attribute makes the generator emit type info for that type and the
    // types it contains. Type info is reached as CmdResponseJsonContext.Default plus the type
    // name. Types outside this graph get no type info here, so serializing them through this
    // context fails.
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.CmdResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.CardFormatResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceIdResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceStatusResponse32))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceStatusResponsePlus))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.DownloadResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.EventDataListResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.EventQueueInfoResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.GetCardsResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.TimeResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.HostedConfigResponse32))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.HostedConfigResponsePlus))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.MultiplePointStatusResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.NetworkInformationResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.PointStatusResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.TimeResponse))]
    [JsonSerializable(typeof(global::Connect.Models.REST.Response.VersionResponse))]
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase, GenerationMode = JsonSourceGenerationMode.Metadata | JsonSourceGenerationMode.Serialization, Converters = new Type[] { typeof(global::Connect.Models.REST.Converters.IPAddressOrStringConverter) })]
    internal partial class CmdResponseJsonContext : JsonSerializerContext
    {
    }
}
