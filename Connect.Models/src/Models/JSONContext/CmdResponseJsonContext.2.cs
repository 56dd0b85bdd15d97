#pragma warning disable CS0162

namespace Connect.Models.JSONContext
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using global::Connect.Models.REST.CommonModels;
    using global::Connect.Models.REST.Converters;
    using global::Connect.Models.REST.Response;

    internal partial class CmdResponseJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Returns metadata for nine properties in a fixed order. The first four map to JSON names
        /// (Data to "body", Success to "result", Command to "cmd", Errors to "errors"). The last
        /// five are always ignored and have no getter or setter, so they never appear in or are
        /// read from JSON.
        /// </summary>
        private static JsonPropertyInfo[] TimeResponsePropInit(JsonSerializerOptions options)
        {
            // The array size must match the number of entries filled below; index 8 is the last
            // one written.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[9];

            // Data is the only property declared on TimeResponse itself; the others are declared
            // on CmdResponse, and their accessors cast the object to that type.
            var info0 = new JsonPropertyInfoValues<TimeContract?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Models.REST.Response.TimeResponse),
                Converter = null,
                Getter = static obj => ((Models.REST.Response.TimeResponse)obj).Data,
                Setter = static (obj, value) => ((Models.REST.Response.TimeResponse)obj).Data = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Data",
                JsonPropertyName = "body",
                AttributeProviderFactory = static () => typeof(Models.REST.Response.TimeResponse).GetProperty("Data", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(TimeContract), global::System.Array.Empty<Type>(), null),
            };

            // CreatePropertyInfo combines these values with the options, so naming policies or
            // converters in the options can still affect the property.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<TimeContract>(options, info0);
            // With nullable-annotation checking turned on in the options, a null Data is rejected
            // in both directions, even though the accessor type is TimeContract?.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            // Success is a non-nullable bool, so it needs no nullability flags after creation.
            var info1 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Response.CmdResponse)obj).Success,
                Setter = static (obj, value) => ((Connect.Models.REST.Response.CmdResponse)obj).Success = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Success",
                JsonPropertyName = "result",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Response.CmdResponse).GetProperty("Success", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<Type>(), null),
            };

            // The JSON field "result" carries Success; a missing field leaves the value set by the
            // constructor.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info1);

            // Command round-trips under the short name "cmd".
            var info2 = new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Response.CmdResponse)obj).Command,
                Setter = static (obj, value) => ((Connect.Models.REST.Response.CmdResponse)obj).Command = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Command",
                JsonPropertyName = "cmd",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Response.CmdResponse).GetProperty("Command", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<Type>(), null),
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            // Same nullability rule as Data: with annotation checking enabled, a null Command is
            // an error.
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            // Errors is a nested CmdResponseErrorMsg object stored under "errors".
            var info3 = new JsonPropertyInfoValues<CmdResponseErrorMsg?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Response.CmdResponse)obj).Errors,
                Setter = static (obj, value) => ((Connect.Models.REST.Response.CmdResponse)obj).Errors = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Errors",
                JsonPropertyName = "errors",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Response.CmdResponse).GetProperty("Errors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(CmdResponseErrorMsg), global::System.Array.Empty<Type>(), null),
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo<CmdResponseErrorMsg>(options, info3);
            // A null Errors object fails only when nullable-annotation checking is enabled in the
            // options.
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            // Null Getter and Setter plus IgnoreCondition.Always make RawJSON invisible to the
            // serializer. It stays in the list so the contract still knows the member exists.
            var info4 = new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "RawJSON",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Response.CmdResponse).GetProperty("RawJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<Type>(), null),
            };

            // The nullability flags here have no effect in practice, because the property is never
            // read or written.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;

            // ModifiedJSON is excluded in the same way as RawJSON.
            var info5 = new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ModifiedJSON",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Response.CmdResponse).GetProperty("ModifiedJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<Type>(), null),
            };

            properties[5] = JsonMetadataServices.CreatePropertyInfo<string>(options, info5);
            properties[5].IsGetNullable = false;
            properties[5].IsSetNullable = false;

            // JSONModified, IsEmpty and HasErrors are bool members that are always ignored, so
            // they never reach the JSON output.
            var info6 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "JSONModified",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Response.CmdResponse).GetProperty("JSONModified", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<Type>(), null),
            };

            properties[6] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info6);

            var info7 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Response.CmdResponse).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<Type>(), null),
            };

            properties[7] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info7);

            var info8 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "HasErrors",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Response.CmdResponse).GetProperty("HasErrors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<Type>(), null),
            };

            // HasErrors is the ninth and last entry; adding a property means growing the array
            // size set above.
            properties[8] = JsonMetadataServices.CreatePropertyInfo<bool>(options, info8);
            return properties;
        }

        /// <summary>
        /// Fast path that writes TimeResponse without going through the per-property metadata. It
        /// must stay in step with TimeResponsePropInit, or the two ways of serializing would
        /// produce different JSON.
        /// </summary>
        private void TimeResponseSerializeHandler(Utf8JsonWriter writer, Models.REST.Response.TimeResponse? value)
        {
            // A null response becomes the JSON literal null rather than an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Writes "body", "result", "cmd", "errors" in the same order as the metadata list. The
            // five ignored members are left out.
            writer.WriteStartObject();
            writer.WritePropertyName(PropName_body);
            // The nested TimeContract is written by its own handler, directly after the property
            // name, so the writer expects exactly one value there.
            this.TimeContractSerializeHandler(writer, value.Data!);
            // Success is always written, so false appears as "result": false instead of being
            // omitted.
            writer.WriteBoolean(PropName_result, value.Success);
            // WriteString emits JSON null when Command is null.
            writer.WriteString(PropName_cmd, value.Command);
            writer.WritePropertyName(PropName_errors);
            // Errors is written through its handler even when it carries no entries, so the
            // "errors" key is always present.
            this.CmdResponseErrorMsgSerializeHandler(writer, value.Errors!);
            writer.WriteEndObject();
        }

        /// <summary>
        /// The first access asks Options for the type info and stores it in _VersionResponse. Later
        /// accesses return the cached instance without calling Options again.
        /// </summary>
        public JsonTypeInfo<VersionResponse> VersionResponse
        {
            // The cast assumes Options hands back the typed JsonTypeInfo for VersionResponse.
            get => _VersionResponse ?? (_VersionResponse = (JsonTypeInfo<VersionResponse>)Options.GetTypeInfo(typeof(VersionResponse)));
        }

        /// <summary>
        /// Builds the contract for VersionResponse. A converter for that type registered in the
        /// options wins over the metadata assembled here.
        /// </summary>
        private JsonTypeInfo<VersionResponse> Create_VersionResponse(JsonSerializerOptions options)
        {
            // When TryGetTypeInfoForRuntimeCustomConverter finds such a converter, jsonTypeInfo
            // already comes from it, and the object description below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<VersionResponse>(options, out JsonTypeInfo<VersionResponse> jsonTypeInfo))
            {
                // Describes VersionResponse as created by its parameterless constructor. Its
                // properties are filled in lazily through VersionResponsePropInit, and
                // SerializeHandler gives a direct write path.
                var objectInfo = new JsonObjectInfoValues<VersionResponse>
                {
                    ObjectCreator = static () => new VersionResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => VersionResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(VersionResponse).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<Type>(), null),
                    SerializeHandler = this.VersionResponseSerializeHandler,
                };

                // CreateObjectInfo applies the options to this description. Property metadata is
                // built only when the initializer runs.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<VersionResponse>(options, objectInfo);
                // Null means the type sets no number handling of its own, so the handling
                // configured in the options applies.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both paths, whether the info came from a runtime converter or from the object
            // description, so the returned info always records this context as its resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
