/*
 * Supplies System.Text.Json contract metadata and direct writers for CmdResponse,
 * CmdResponseErrorMsg and DeviceIdResponse in the partial CmdResponseJsonContext. The
 * property-init methods build JsonPropertyInfo arrays that map CLR properties to JSON names, and
 * they mark the remaining properties as always ignored. The serialize handlers write the same
 * shape straight to a Utf8JsonWriter without going through that metadata. Public type-info
 * properties cache whatever Options.GetTypeInfo returns in a backing field. Each Create_ method
 * returns a runtime custom converter's info when one applies; otherwise it builds object metadata
 * that wires the creator, the property initializer and the serialize handler together. CmdResponse
 * writing calls the CmdResponseErrorMsg handler for its nested errors value.
 */
#pragma warning disable

namespace Connect.Models.JSONContext
{
    using System;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;
    using Connect.Models.REST.Converters;
    using Connect.Models.REST.Response;
    internal partial class CmdResponseJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the eight property descriptors for CmdResponse. Only Success, Command and Errors
        /// carry a getter and setter and take part in JSON. RawJSON, ModifiedJSON, JSONModified,
        /// IsEmpty and HasErrors are registered with JsonIgnoreCondition.Always, so they are never
        /// read or written.
        /// </summary>
        private static JsonPropertyInfo[] CmdResponsePropInit(JsonSerializerOptions options)
        {
            // The array length must equal the number of descriptors filled below, so adding or
            // removing a property means changing this 8 as well.
            var properties = new JsonPropertyInfo[8];
            // Success is bound to the JSON key "result", not to its CLR name, so reading
            // {"result":true} sets Success to true.
            var info0 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.CmdResponse)obj).Success,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.CmdResponse)obj).Success = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Success",
                JsonPropertyName = "result",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Success", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(bool), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // CreatePropertyInfo combines these values with the given options. Because
            // JsonPropertyName is set explicitly, the options' naming policy does not rename this
            // key.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.CmdResponse)obj).Command,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.CmdResponse)obj).Command = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Command",
                JsonPropertyName = "cmd",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Command", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            // Marking Command non-nullable for get and set only has an effect when the options
            // enforce nullable annotations. In that case a null Command fails serialization or
            // deserialization instead of passing through.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;
            // Errors is a nested object mapped to the key "errors". Reading it goes through the
            // CmdResponseErrorMsg metadata created further down.
            var info2 = new JsonPropertyInfoValues<global::Connect.Models.REST.Response.CmdResponseErrorMsg>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.CmdResponse)obj).Errors,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.CmdResponse)obj).Errors = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Errors",
                JsonPropertyName = "errors",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Errors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(global::Connect.Models.REST.Response.CmdResponseErrorMsg), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;
            // Because RawJSON is always ignored, its getter and setter are null: the serializer
            // never accesses the value, and a "RawJSON" key in input is not bound to it.
            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RawJSON",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("RawJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            // The nullable flags are still set on this ignored string, but they have no effect,
            // since the property never takes part in reading or writing.
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;
            var info4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ModifiedJSON",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("ModifiedJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;
            // JSONModified, IsEmpty and HasErrors are value-type bools, so unlike the ignored
            // strings they get no nullable flags.
            var info5 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "JSONModified",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("JSONModified", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(bool), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            var info6 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(bool), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            // HasErrors is excluded like the other ignored members. Any value it reports comes
            // from the object itself, never from the JSON.
            var info7 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "HasErrors",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("HasErrors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(bool), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
            // The array order is the order in which metadata-driven serialization emits the
            // properties: result, cmd, errors.
            return properties;
        }

        /// <summary>
        /// Writes a CmdResponse directly, emitting only the three mapped properties in metadata
        /// order. For example, Success=true, Command="reboot" and Errors=null produce an object
        /// holding result true, cmd "reboot" and errors null. The always-ignored properties are
        /// never written.
        /// </summary>
        private void CmdResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Response.CmdResponse? value)
        {
            // A null response becomes a JSON null literal instead of an empty object, and nothing
            // else is written for it.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteBoolean(PropName_result, value.Success);
            // Utf8JsonWriter.WriteString writes a JSON null for a null string, so a missing
            // Command shows up as cmd: null and is not skipped.
            writer.WriteString(PropName_cmd, value.Command);
            // The property name has to be written before the nested handler runs. That handler
            // writes only a value, either an object or null, so every errors key always gets a
            // value.
            writer.WritePropertyName(PropName_errors);
            CmdResponseErrorMsgSerializeHandler(writer, value.Errors);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg> CmdResponseErrorMsg
        {
            // The ??= stores the first result in _CmdResponseErrorMsg, and later reads skip
            // Options.GetTypeInfo. If two threads race on the first read, both may call
            // GetTypeInfo and the last assignment is the one kept.
            get => _CmdResponseErrorMsg ??= (JsonTypeInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.CmdResponseErrorMsg));
        }

        /// <summary>
        /// Produces the metadata for CmdResponseErrorMsg when the options ask this context for that
        /// type.
        /// </summary>
        private JsonTypeInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg> Create_CmdResponseErrorMsg(JsonSerializerOptions options)
        {
            // When the options hold a custom converter for CmdResponseErrorMsg, the returned info
            // uses it, and the object metadata below is never built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.CmdResponseErrorMsg>(options, out JsonTypeInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::Connect.Models.REST.Response.CmdResponseErrorMsg>
                {
                    // Deserialization first creates the object with its parameterless constructor,
                    // then assigns Message through the setter in CmdResponseErrorMsgPropInit.
                    ObjectCreator = static () => new global::Connect.Models.REST.Response.CmdResponseErrorMsg(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CmdResponseErrorMsgPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponseErrorMsg).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = CmdResponseErrorMsgSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg>(options, objectInfo);
                // A null NumberHandling means this type adds no override and takes number handling
                // from the options.
                jsonTypeInfo.NumberHandling = null;
            }

            // OriginatingResolver is set on both branches, including when a custom converter
            // applied, so the returned info is always tied to this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Declares the single Message property of CmdResponseErrorMsg. Since JsonPropertyName is
        /// null, the JSON key is derived from the CLR name "Message" under the options' naming
        /// policy.
        /// </summary>
        private static JsonPropertyInfo[] CmdResponseErrorMsgPropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[1];
            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponseErrorMsg),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.CmdResponseErrorMsg)obj).Message,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.CmdResponseErrorMsg)obj).Message = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Message",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponseErrorMsg).GetProperty("Message", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            // As with Command, these flags make a null Message fail only when the options enforce
            // nullable annotations.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;
            return properties;
        }

        /// <summary>
        /// Writes a CmdResponseErrorMsg as an object with one message property. A null value
        /// becomes a JSON null, which is what CmdResponse's errors key receives when Errors is
        /// null.
        /// </summary>
        private void CmdResponseErrorMsgSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Response.CmdResponseErrorMsg? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The key text comes from the PropName_message field, not from the options at write
            // time. If that field and the name derived in CmdResponseErrorMsgPropInit differ,
            // written and read keys will not match.
            writer.WriteString(PropName_message, value.Message);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::Connect.Models.REST.Response.DeviceIdResponse> DeviceIdResponse
        {
            // Same lazy caching as CmdResponseErrorMsg, stored in _DeviceIdResponse, with the same
            // possibility of a repeated first lookup under concurrent access.
            get => _DeviceIdResponse ??= (JsonTypeInfo<global::Connect.Models.REST.Response.DeviceIdResponse>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.DeviceIdResponse));
        }

        /// <summary>
        /// Builds the metadata for DeviceIdResponse along the same path as
        /// Create_CmdResponseErrorMsg.
        /// </summary>
        private JsonTypeInfo<global::Connect.Models.REST.Response.DeviceIdResponse> Create_DeviceIdResponse(JsonSerializerOptions options)
        {
            // A runtime custom converter registered for DeviceIdResponse takes precedence, and
            // when one applies the object metadata is not constructed.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.DeviceIdResponse>(options, out JsonTypeInfo<global::Connect.Models.REST.Response.DeviceIdResponse> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::Connect.Models.REST.Response.DeviceIdResponse>
                {
                    // Instances are created with the parameterless constructor. Properties are
                    // then filled through DeviceIdResponsePropInit's setters, and writing goes
                    // through DeviceIdResponseSerializeHandler.
                    ObjectCreator = static () => new global::Connect.Models.REST.Response.DeviceIdResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => DeviceIdResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.DeviceIdResponse).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = DeviceIdResponseSerializeHandler
                };
                // CreateObjectInfo combines the creator, the property initializer and the
                // serialize handler into the type info that the options hand out for
                // DeviceIdResponse.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.DeviceIdResponse>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Both the converter branch and the metadata branch finish here, so every
            // DeviceIdResponse info returned records this context as its resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
