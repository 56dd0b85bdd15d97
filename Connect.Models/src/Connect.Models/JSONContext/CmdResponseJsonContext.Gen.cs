#pragma warning disable CS0618

namespace Connect.Models.JSONContext
{
    using System;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    internal partial class CmdResponseJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the seven property descriptors for NICConfig: five string properties of NICConfig
        /// itself, followed by the ErrorMessage and IsEmpty properties declared on the base
        /// CommonBase. The array is handed back to the serializer through a
        /// PropertyMetadataInitializer, and the serializer reads and binds JSON members from it.
        /// </summary>
        private static JsonPropertyInfo[] NICConfigPropInit(JsonSerializerOptions options)
        {
            // The size must equal the number of descriptors filled in below. An extra slot would
            // stay null, and a missing one would throw IndexOutOfRangeException at the last
            // assignment.
            var properties = new JsonPropertyInfo[7];

            // DHCPEnabled is typed as string, not bool, so JSON such as "dhcpEnabled": true will
            // not bind to it. Only a JSON string is accepted for this member.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.NICConfig),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).DHCPEnabled,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).DHCPEnabled = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DHCPEnabled",
                JsonPropertyName = "dhcpEnabled",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.NICConfig).GetProperty("DHCPEnabled", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            // CreatePropertyInfo merges the descriptor with the options passed in. Converters and
            // naming settings from those options therefore apply, while the explicit
            // JsonPropertyName "dhcpEnabled" takes precedence over any naming policy.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            // Marks the getter and setter as non-nullable. The serializer enforces this, by
            // throwing on a null value, only when the options are set to respect nullable
            // annotations; otherwise null passes through.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.NICConfig),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).Gateway,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).Gateway = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Gateway",
                JsonPropertyName = "gateway",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.NICConfig).GetProperty("Gateway", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            var info2 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.NICConfig),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).SubnetMask,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).SubnetMask = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SubnetMask",
                JsonPropertyName = "subnetMask",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.NICConfig).GetProperty("SubnetMask", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.NICConfig),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).IPAddress,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).IPAddress = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IPAddress",
                JsonPropertyName = "ipAddress",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.NICConfig).GetProperty("IPAddress", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            var info4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.NICConfig),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).DNSServer,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.NICConfig)obj).DNSServer = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DNSServer",
                JsonPropertyName = "dnsServer",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.NICConfig).GetProperty("DNSServer", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;

            // ErrorMessage is listed only so the serializer knows about it. With IgnoreCondition
            // Always and no getter or setter, it is never written and any matching JSON member is
            // skipped on read.
            var info5 = new JsonPropertyInfoValues<string>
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
                NumberHandling = default,
                PropertyName = "ErrorMessage",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.CommonBase).GetProperty("ErrorMessage", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            // The nullability flags have no effect on this ignored property, since no value is
            // ever read or written for it.
            properties[5] = JsonMetadataServices.CreatePropertyInfo<string>(options, info5);
            properties[5].IsGetNullable = false;
            properties[5].IsSetNullable = false;

            // IsEmpty from CommonBase is ignored in the same way, so the state it reports never
            // reaches JSON.
            var info6 = new JsonPropertyInfoValues<bool>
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
                NumberHandling = default,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.CommonBase).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null),
            };
            // bool is a value type, so no nullability flags are set here.
            properties[6] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info6);

            // The order of entries is the metadata order. It matches the order in which
            // NICConfigSerializeHandler writes the five visible members.
            return properties;
        }

        /// <summary>
        /// Writes NICConfig directly without consulting the descriptor array, so any change to
        /// properties must be made in both places. The two CommonBase properties are left out here,
        /// which agrees with their Always-ignore descriptors.
        /// </summary>
        private void NICConfigSerializeHandler(Utf8JsonWriter writer, global::Connect.Models.REST.CommonModels.NICConfig value)
        {
            // A null instance becomes a JSON null literal rather than an empty object, and nothing
            // else is written.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Produces
            // {"dhcpEnabled":...,"gateway":...,"subnetMask":...,"ipAddress":...,"dnsServer":...}
            // in the order below. The PropName_ fields hold the encoded member names.
            writer.WriteStartObject();

            // WriteString emits a JSON null when the string value is null. A NICConfig whose
            // Gateway is null still produces the "gateway" member, for example.
            writer.WriteString(PropName_dhcpEnabled, value.DHCPEnabled);
            writer.WriteString(PropName_gateway, value.Gateway);
            writer.WriteString(PropName_subnetMask, value.SubnetMask);
            writer.WriteString(PropName_ipAddress, value.IPAddress);
            writer.WriteString(PropName_dnsServer, value.DNSServer);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Returns the cached metadata for TimeContract. The first call resolves it through
        /// Options, which routes back into this context's resolver, and later calls reuse the
        /// stored field. Concurrent first calls may each resolve it, with the last assignment kept.
        /// </summary>
        public JsonTypeInfo<global::Connect.Models.REST.CommonModels.TimeContract> TimeContract
        {
            get => _TimeContract ??= (JsonTypeInfo<global::Connect.Models.REST.CommonModels.TimeContract>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.CommonModels.TimeContract));
        }

        /// <summary>
        /// Builds the metadata returned for TimeContract. If the options carry a converter
        /// registered for TimeContract, that converter-backed info is used unchanged and none of
        /// the object metadata below is built.
        /// </summary>
        private JsonTypeInfo<global::Connect.Models.REST.CommonModels.TimeContract> Create_TimeContract(JsonSerializerOptions options)
        {
            // TryGetTypeInfoForRuntimeCustomConverter succeeds only when a converter in the
            // options handles TimeContract. Without one, the object metadata is assembled from the
            // descriptors in this file.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.CommonModels.TimeContract>(options, out JsonTypeInfo<global::Connect.Models.REST.CommonModels.TimeContract> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::Connect.Models.REST.CommonModels.TimeContract>
                {
                    // Deserialization requires a public or non-public parameterless constructor on
                    // TimeContract. Members are then filled through the setters in
                    // TimeContractPropInit.
                    ObjectCreator = static () => new global::Connect.Models.REST.CommonModels.TimeContract(),
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.TimeContract).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    PropertyMetadataInitializer = _ => TimeContractPropInit(options),
                    SerializeHandler = TimeContractSerializeHandler
                };

                // The PropertyMetadataInitializer lambda captures options, so the property array
                // is built for the same options as the type info.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.CommonModels.TimeContract>(options, objectInfo);
                // The default NumberHandling means numbers such as Prescaler must appear as JSON
                // numbers; quoted numbers are rejected.
                jsonTypeInfo.NumberHandling = default;
            }

            // Records this context as the resolver that produced the info, which the serializer
            // uses to tie the metadata back to this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds the five TimeContract descriptors. Two of them are DSTContract objects whose own
        /// metadata is resolved from the same options when the serializer reaches them.
        /// </summary>
        private static JsonPropertyInfo[] TimeContractPropInit(JsonSerializerOptions options)
        {
            // Must match the five descriptors assigned below.
            var properties = new JsonPropertyInfo[5];

            // JsonPropertyName is null here, so the JSON name comes from PropertyName "Time" after
            // any naming policy in the options is applied. The direct writer uses the
            // PropName_time field instead.
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.TimeContract),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).Time,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).Time = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Time",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.TimeContract).GetProperty("Time", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            // The C# property Observance is exposed under the JSON name "dstObservance". Renaming
            // either side changes the wire format.
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.TimeContract),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).Observance,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).Observance = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Observance",
                JsonPropertyName = "dstObservance",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.TimeContract).GetProperty("Observance", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // Start maps to "dstStart" and is a nested DSTContract object, not a scalar.
            var info2 = new JsonPropertyInfoValues<global::Connect.Models.REST.CommonModels.DSTContract>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.TimeContract),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).Start,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).Start = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Start",
                JsonPropertyName = "dstStart",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.TimeContract).GetProperty("Start", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::Connect.Models.REST.CommonModels.DSTContract), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Marked non-nullable, yet TimeContractSerializeHandler passes Start on as-is. The
            // nested handler then decides what a null Start produces.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<global::Connect.Models.REST.CommonModels.DSTContract>(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            var info3 = new JsonPropertyInfoValues<global::Connect.Models.REST.CommonModels.DSTContract>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.TimeContract),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).End,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).End = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "End",
                JsonPropertyName = "dstEnd",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.TimeContract).GetProperty("End", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::Connect.Models.REST.CommonModels.DSTContract), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo<global::Connect.Models.REST.CommonModels.DSTContract>(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            // Prescaler is an int mapped from PropertyName "Prescaler" with no explicit JSON name.
            // A missing JSON member leaves whatever value the constructor set.
            var info4 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.TimeContract),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).Prescaler,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.TimeContract)obj).Prescaler = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Prescaler",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.TimeContract).GetProperty("Prescaler", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // An int cannot be null, so no nullability flags are set.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<int>(options, info4);

            // The array order matches the order in which TimeContractSerializeHandler writes the
            // members.
            return properties;
        }

        /// <summary>
        /// Writes TimeContract directly, delegating both DST members to
        /// DSTContractSerializeHandler. The result looks like
        /// {"time":...,"dstObservance":...,"dstStart":{...},"dstEnd":{...},"prescaler":5}, with
        /// names taken from the PropName_ fields.
        /// </summary>
        private void TimeContractSerializeHandler(Utf8JsonWriter writer, global::Connect.Models.REST.CommonModels.TimeContract value)
        {
            // A null TimeContract is written as the JSON null literal with no object wrapper.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Time and Observance are written as JSON strings, or as null when the property is
            // null.
            writer.WriteString(PropName_time, value.Time);
            writer.WriteString(PropName_dstObservance, value.Observance);
            // WritePropertyName only opens the member. The following handler call must write
            // exactly one value, either an object or null, or the writer is left in an invalid
            // state.
            writer.WritePropertyName(PropName_dstStart);
            DSTContractSerializeHandler(writer, value.Start);
            writer.WritePropertyName(PropName_dstEnd);
            DSTContractSerializeHandler(writer, value.End);
            // Prescaler is written as a JSON number, for example 5, never as a quoted string.
            writer.WriteNumber(PropName_prescaler, value.Prescaler);

            writer.WriteEndObject();
        }

        /// <summary>
        /// Cached metadata accessor for CardFormatResponse. It resolves through Options on first
        /// use and returns the stored field afterwards, just like TimeContract.
        /// </summary>
        public JsonTypeInfo<global::Connect.Models.REST.Response.CardFormatResponse> CardFormatResponse
        {
            get => _CardFormatResponse ??= (JsonTypeInfo<global::Connect.Models.REST.Response.CardFormatResponse>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.CardFormatResponse));
        }

        /// <summary>
        /// Builds the metadata for CardFormatResponse. It prefers a custom converter from the
        /// options and otherwise creates object metadata from CardFormatResponsePropInit and
        /// CardFormatResponseSerializeHandler.
        /// </summary>
        private JsonTypeInfo<global::Connect.Models.REST.Response.CardFormatResponse> Create_CardFormatResponse(JsonSerializerOptions options)
        {
            // Falls through to the object metadata only when no converter in the options handles
            // CardFormatResponse.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.CardFormatResponse>(options, out JsonTypeInfo<global::Connect.Models.REST.Response.CardFormatResponse> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::Connect.Models.REST.Response.CardFormatResponse>
                {
                    // Deserialized CardFormatResponse instances start from the parameterless
                    // constructor before any JSON members are applied.
                    ObjectCreator = static () => new global::Connect.Models.REST.Response.CardFormatResponse(),
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CardFormatResponse).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    PropertyMetadataInitializer = _ => CardFormatResponsePropInit(options),
                    SerializeHandler = CardFormatResponseSerializeHandler
                };

                // The metadata is created against the same options that the property initializer
                // lambda captured, so both use one configuration.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.CardFormatResponse>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            // Ties the finished metadata to this context, whether it came from a custom converter
            // or from the object metadata built above.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
