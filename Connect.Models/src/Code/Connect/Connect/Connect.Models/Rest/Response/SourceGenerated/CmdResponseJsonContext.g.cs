namespace Connect.Models.JSONContext
{
    using global::Connect.Models.REST.Response;
    using global::Connect.Models.REST.Response.Models;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Net;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    internal partial class CmdResponseJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] DeviceStatus32PropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[16];

            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).Disabled,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).Disabled = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "Disabled",
                    JsonPropertyName = "disabled",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("Disabled", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).UsingPrimary,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).UsingPrimary = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "UsingPrimary",
                    JsonPropertyName = "_bUsingPrimary",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("UsingPrimary", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).RetryCount,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).RetryCount = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "RetryCount",
                    JsonPropertyName = "_retryCount",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("RetryCount", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<long>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).ObTimer,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).ObTimer = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ObTimer",
                    JsonPropertyName = "_obTimer",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("ObTimer", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(long), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<long>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<long>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).CurrentTick,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).CurrentTick = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "CurrentTick",
                    JsonPropertyName = "currentTick",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("CurrentTick", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(long), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).ObState,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).ObState = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ObState",
                    JsonPropertyName = "_obState",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("ObState", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).ObSocket,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).ObSocket = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ObSocket",
                    JsonPropertyName = "_obSocket",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("ObSocket", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Net.IPAddress>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Net.IPAddress>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = ExpandConverter(typeof(global::System.Net.IPAddress), new global::Connect.Models.REST.Converters.IPAddressOrStringConverter(), options),
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).HostIp,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).HostIp = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "HostIp",
                    JsonPropertyName = "hostIp",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("HostIp", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Net.IPAddress), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });
            properties[7].IsGetNullable = false;
            properties[7].IsSetNullable = false;

            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).HostPort,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).HostPort = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "HostPort",
                    JsonPropertyName = "hostPort",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("HostPort", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Net.IPAddress>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Net.IPAddress>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = ExpandConverter(typeof(global::System.Net.IPAddress), new global::Connect.Models.REST.Converters.IPAddressOrStringConverter(), options),
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).DnsServer,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).DnsServer = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "DnsServer",
                    JsonPropertyName = "dnsServer",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("DnsServer", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Net.IPAddress), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });
            properties[9].IsGetNullable = false;
            properties[9].IsSetNullable = false;

            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).RetryInterval,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).RetryInterval = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "RetryInterval",
                    JsonPropertyName = "retryInterval",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("RetryInterval", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).ParserConnected,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).ParserConnected = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ParserConnected",
                    JsonPropertyName = "HAL connection",
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("ParserConnected", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).TargetState,
                    Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatus32)obj).TargetState = value,
                    IgnoreCondition = null,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "TargetState",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("TargetState", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = false,
                    DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32),
                    Converter = null,
                    Getter = null,
                    Setter = null,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "IsPlus",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatus32).GetProperty("IsPlus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(bool), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = true,
                    DeclaringType = typeof(global::Connect.Library.CommonBase),
                    Converter = null,
                    Getter = null,
                    Setter = null,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "ErrorMessage",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(global::Connect.Library.CommonBase).GetProperty("ErrorMessage", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });
            properties[14].IsGetNullable = false;
            properties[14].IsSetNullable = false;

            properties[15] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(
                options,
                new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
                {
                    IsProperty = true,
                    IsPublic = true,
                    IsVirtual = true,
                    DeclaringType = typeof(global::Connect.Library.CommonBase),
                    Converter = null,
                    Getter = null,
                    Setter = null,
                    IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                    HasJsonInclude = false,
                    IsExtensionData = false,
                    NumberHandling = null,
                    PropertyName = "IsEmpty",
                    JsonPropertyName = null,
                    AttributeProviderFactory = static () => typeof(global::Connect.Library.CommonBase).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(bool), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                });

            return properties;
        }

        /// <summary>
        /// The cached JsonTypeInfo for <see cref="global::Connect.Models.REST.Response.Models.DeviceStatusPlus"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.DeviceStatusPlus> DeviceStatusPlus
        {
            get => _DeviceStatusPlus ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.DeviceStatusPlus>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus));
        }
    }
}
