/*
 * Describes to System.Text.Json how a DeviceStatusPlus object maps to JSON, using fixed getter and
 * setter delegates for member access. The EventData property hands out metadata fetched once from
 * the context's Options and then kept. DeviceStatusPlusPropInit builds the sixteen property
 * descriptors for DeviceStatusPlus, each pairing a C# property with its JSON key, accessors,
 * optional converter and ignore rule. Every descriptor is created against the same options passed
 * in, so any field left null here falls back to those options: naming policy, number handling and
 * nullability enforcement.
 */
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Connect.Models.JSONContext
{
    internal partial class CmdResponseJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>Defines the source generated JSON serialization contract metadata for a given type.</summary>
        public JsonTypeInfo<global::Connect.Models.REST.Response.Models.EventData> EventData
        {
            // The first read asks Options for the EventData metadata and stores it in _EventData,
            // and later reads return the stored instance through ??=. The cast assumes Options
            // returns typed metadata for exactly this type.
            get => _EventData ??= (JsonTypeInfo<global::Connect.Models.REST.Response.Models.EventData>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.Models.EventData));
        }

        /// <summary>
        /// Returns one JsonPropertyInfo for each DeviceStatusPlus property, including the three
        /// that are never written, so the contract accounts for every public property. The options
        /// argument goes into each CreatePropertyInfo call, which ties every descriptor to those
        /// options.
        /// </summary>
        private static JsonPropertyInfo[] DeviceStatusPlusPropInit(JsonSerializerOptions options)
        {
            // The length 16 must equal the number of descriptors filled below, at indices 0 to 15.
            // Adding a property means growing this array: an index past 15 throws
            // IndexOutOfRangeException, and an unfilled slot leaves a null entry in the returned
            // array.
            var properties = new JsonPropertyInfo[16];
            // UsingPrimary is read from and written to the key "_bUsingPrimary". Because
            // JsonPropertyName is set, the options' naming policy does not rename it. Converter
            // and NumberHandling are null, so the int uses the default number converter and the
            // options' number handling; a quoted value such as "1" is rejected unless those
            // options allow reading numbers from strings.
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).UsingPrimary,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).UsingPrimary = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "UsingPrimary",
                JsonPropertyName = "_bUsingPrimary",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("UsingPrimary", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // CreatePropertyInfo turns the values into the runtime descriptor. The array position
            // sets the order in which properties are written, so UsingPrimary comes first in
            // serialized output.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            // RetryCount maps to "_retryCount". An input key of "retryCount", without the
            // underscore, is not bound to this property and is skipped as an unknown member under
            // default options.
            var info1 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).RetryCount,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).RetryCount = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RetryCount",
                JsonPropertyName = "_retryCount",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("RetryCount", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Each slot is assigned once; reusing an index would silently replace the earlier
            // descriptor and leave another slot empty.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            // ObTimer is a long, so values outside the int range are accepted. For example,
            // 3000000000 reads fine here, while the same number sent to an int property such as
            // RetryCount fails to convert and throws a JsonException.
            var info2 = new JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).ObTimer,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).ObTimer = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ObTimer",
                JsonPropertyName = "_obTimer",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("ObTimer", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            // CurrentTick is also a long, but its key "currentTick" has no leading underscore,
            // unlike the neighbouring keys. Renaming either the JSON key or the C# property on its
            // own breaks the match.
            var info3 = new JsonPropertyInfoValues<long>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).CurrentTick,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).CurrentTick = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CurrentTick",
                JsonPropertyName = "currentTick",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("CurrentTick", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(long), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            // ObState maps to "_obState" as a plain int. With no converter, any JSON number that
            // fits an int is accepted, and no range of state values is checked here.
            var info4 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).ObState,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).ObState = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ObState",
                JsonPropertyName = "_obState",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("ObState", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
            // Each AttributeProviderFactory finds its property by name, as an instance member,
            // with the exact property type and no index parameters. If the C# property is renamed
            // without updating this string, GetProperty returns null and attribute-based lookups
            // see nothing.
            var info5 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).ObSocket,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).ObSocket = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ObSocket",
                JsonPropertyName = "_obSocket",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("ObSocket", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);
            // The C# name TargetState and the JSON key "_obTargetState" differ. PropertyName must
            // remain the C# name, because the reflection lookup below searches by it.
            var info6 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).TargetState,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).TargetState = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TargetState",
                JsonPropertyName = "_obTargetState",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("TargetState", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);
            // HostIp, an IPAddress, is converted by IPAddressOrStringConverter rather than by
            // whatever converter the options would resolve for the type. A new converter instance
            // is created each time this method runs and is passed through ExpandConverter together
            // with the options.
            var info7 = new JsonPropertyInfoValues<global::System.Net.IPAddress>
            {
                // IsProperty, IsPublic and IsVirtual describe a public, non-virtual property; only
                // entries 14 and 15 differ, being virtual and declared on CommonBase.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = (JsonConverter<global::System.Net.IPAddress>)ExpandConverter(typeof(global::System.Net.IPAddress), new global::Connect.Models.REST.Converters.IPAddressOrStringConverter(), options, isForTypeProperty: true),
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).HostIp,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).HostIp = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HostIp",
                JsonPropertyName = "hostIp",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("HostIp", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Net.IPAddress), global::System.Array.Empty<global::System.Type>(), null)
            };
            // The nullability flags are set on the finished descriptor returned by
            // CreatePropertyInfo, not in the values object.
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);
            // IsGetNullable false declares that HostIp should not yield null. When the options
            // enable RespectNullableAnnotations, serializing an instance whose HostIp is null
            // throws; otherwise this flag changes nothing.
            properties[7].IsGetNullable = false;
            // IsSetNullable false applies the same rule when reading: with
            // RespectNullableAnnotations on, a JSON null for "hostIp" throws instead of being
            // assigned.
            properties[7].IsSetNullable = false;
            // HostPort is a plain int under "hostPort". Only the Int32 limits apply, so a value
            // such as 70000 still reads without complaint.
            var info8 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).HostPort,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).HostPort = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HostPort",
                JsonPropertyName = "hostPort",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("HostPort", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);
            // DnsServer follows the same pattern as HostIp, under the key "dnsServer".
            var info9 = new JsonPropertyInfoValues<global::System.Net.IPAddress>
            {
                // The converter setup matches HostIp, and each IPAddress property receives its own
                // converter instance.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = (JsonConverter<global::System.Net.IPAddress>)ExpandConverter(typeof(global::System.Net.IPAddress), new global::Connect.Models.REST.Converters.IPAddressOrStringConverter(), options, isForTypeProperty: true),
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).DnsServer,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).DnsServer = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DnsServer",
                JsonPropertyName = "dnsServer",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("DnsServer", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::System.Net.IPAddress), global::System.Array.Empty<global::System.Type>(), null)
            };
            // DnsServer is marked non-nullable for both reading and writing, which matters only
            // when RespectNullableAnnotations is enabled in the options.
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);
            properties[9].IsGetNullable = false;
            properties[9].IsSetNullable = false;
            // RetryInterval maps to "retryInterval", again without the underscore prefix used by
            // RetryCount.
            var info10 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).RetryInterval,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).RetryInterval = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RetryInterval",
                JsonPropertyName = "retryInterval",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("RetryInterval", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);
            // ParserConnected is an int, not a bool, so a JSON true or false fails to convert
            // here. Its key "HAL connection" contains a space and must appear in the JSON exactly
            // as written, subject to the options' case sensitivity.
            var info11 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).ParserConnected,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).ParserConnected = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ParserConnected",
                JsonPropertyName = "HAL connection",
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("ParserConnected", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);
            // IsPlus has no getter or setter and IgnoreCondition Always. It never appears in
            // output, and an input key named IsPlus is not bound; it is listed only so the
            // contract accounts for the property.
            var info12 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsPlus",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("IsPlus", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);
            // FirmwareVersion has no JsonPropertyName, so its key comes from PropertyName through
            // the options' naming policy. With a camel-case policy it becomes "firmwareVersion";
            // with no policy it stays "FirmwareVersion".
            var info13 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).FirmwareVersion,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.DeviceStatusPlus)obj).FirmwareVersion = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FirmwareVersion",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.Models.DeviceStatusPlus).GetProperty("FirmwareVersion", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // FirmwareVersion is the only string that is actually serialized.
            properties[13] = JsonMetadataServices.CreatePropertyInfo(options, info13);
            // With RespectNullableAnnotations enabled, writing an instance whose FirmwareVersion
            // is null throws.
            properties[13].IsGetNullable = false;
            // Under the same option, a JSON null for this key throws on read instead of setting
            // the property to null.
            properties[13].IsSetNullable = false;
            // ErrorMessage and IsEmpty belong to Connect.Library.CommonBase, so DeclaringType
            // names the base class and the reflection lookup runs against it. Both are virtual and
            // ignored in both directions, so this base-class state never enters or leaves the
            // JSON.
            var info14 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Library.CommonBase),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ErrorMessage",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(global::Connect.Library.CommonBase).GetProperty("ErrorMessage", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // These nullability flags are set as for the other strings, but they have no effect
            // while the property is ignored in both directions.
            properties[14] = JsonMetadataServices.CreatePropertyInfo(options, info14);
            properties[14].IsGetNullable = false;
            properties[14].IsSetNullable = false;
            // IsEmpty, also from CommonBase, is likewise never read or written.
            var info15 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Library.CommonBase),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = () => typeof(global::Connect.Library.CommonBase).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            // This is the last slot. Every index from 0 to 15 now holds a descriptor, matching the
            // array length declared at the top.
            properties[15] = JsonMetadataServices.CreatePropertyInfo(options, info15);
            return properties;
        }
    }
}
