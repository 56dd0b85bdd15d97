/*
 * Supplies System.Text.Json with fixed, reflection-free metadata for the response models listed on
 * the context, so they can be read and written as camel-case, unindented JSON. Type info for a
 * model is resolved lazily: a public property asks the context's options for it once and caches
 * it, and a Create_ method builds it unless a converter added at run time takes over. Property
 * tables map CLR properties to wire names such as body, result, cmd and errors and mark helper
 * properties as ignored. Serialize handlers write those same fields directly through a
 * Utf8JsonWriter, reuse pre-encoded names, and pass nested values to the handler of their own
 * type.
 */
#pragma warning disable CS0618 // Suppress obsolete warnings in generated code

namespace Connect.Models.JSONContext
{
    // Each JsonSerializable attribute adds a root type, and types reached through their
    // properties, such as EventDataList and CmdResponseErrorMsg, get metadata too. The options
    // attribute applies camel case only to properties without an explicit name; the tables below
    // set JsonPropertyName, so DataList travels as body, not dataList. Metadata plus Serialization
    // mode keeps both the property tables used for reading and the direct write handlers. The
    // listed converter is placed on the context's default options and is checked before the
    // built-in metadata for any type it handles.
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.CmdResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.CardFormatResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceIdResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceStatusResponse32))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceStatusResponsePlus))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.DownloadResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.EventDataListResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.EventQueueInfoResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.GetCardsResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.TimeResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.HostedConfigResponse32))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.HostedConfigResponsePlus))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.MultiplePointStatusResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.NetworkInformationResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.PointStatusResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.TimeResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.VersionResponse))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization, Converters = [typeof(global::Connect.Models.REST.Converters.IPAddressOrStringConverter)])]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "10.0.14.17701")]
    internal partial class CmdResponseJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        // Cache behind the EventQueueInfoResponse property; it stays null until that property is
        // first read.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.EventQueueInfoResponse>? _EventQueueInfoResponse;
        // Names are escaped and UTF-8 encoded once, when the type loads, so each write reuses the
        // bytes. They have to match the JsonPropertyName values in the property tables, or written
        // JSON would not read back into the same properties.
        private static readonly global::System.Text.Json.JsonEncodedText PropName_body = global::System.Text.Json.JsonEncodedText.Encode("body");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_result = global::System.Text.Json.JsonEncodedText.Encode("result");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_cmd = global::System.Text.Json.JsonEncodedText.Encode("cmd");
        private static readonly global::System.Text.Json.JsonEncodedText PropName_errors = global::System.Text.Json.JsonEncodedText.Encode("errors");
        
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.CmdResponse> CmdResponse { get; }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg> CmdResponseErrorMsg { get; }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.EventDataListResponse> EventDataListResponse { get; }
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.EventDataList> EventDataList { get; }
        // Builds the nine-entry property table for EventDataListResponse. Index 0 is its own
        // DataList, and indexes 1 to 8 are properties declared on CmdResponse, whose getters and
        // setters cast the object to CmdResponse. The serializer uses this table when reading JSON
        // and whenever it does not take the direct write path; entries are written in array order
        // on that path.
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] EventDataListResponsePropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Nine slots: four mapped properties (body, result, cmd, errors) and five ignored
            // ones.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[9];
            // DataList is given the wire name body, which overrides the camel-case policy. Getter
            // and Setter are static lambdas over the concrete type, so no reflection runs on each
            // read or write. AttributeProviderFactory is the only reflection here, and it runs
            // only when attribute data is requested.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::Connect.Models.REST.Response.Models.EventDataList>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.EventDataListResponse),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.EventDataListResponse)obj).DataList,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.EventDataListResponse)obj).DataList = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DataList",
                JsonPropertyName = "body",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.EventDataListResponse).GetProperty("DataList", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(global::Connect.Models.REST.Response.Models.EventDataList), global::System.Type.EmptyTypes, null),
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::Connect.Models.REST.Response.Models.EventDataList>(
                options,
                info0);
            // Marks body as not accepting null on either get or set. The check only takes effect
            // when the options respect nullable annotations; then a null DataList on write, or
            // "body": null on read, raises a JsonException instead of passing through.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;
            
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Success", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), global::System.Type.EmptyTypes, null),
            };
            // Success is a bool, so no nullability flags are set for it, because a value type
            // cannot hold null.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(
                options,
                info1);
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Command", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Type.EmptyTypes, null),
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(
                options,
                info2);
            // cmd gets the same non-null rule as body.
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;
            
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::Connect.Models.REST.Response.CmdResponseErrorMsg>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Errors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(global::Connect.Models.REST.Response.CmdResponseErrorMsg), global::System.Type.EmptyTypes, null),
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg>(
                options,
                info3);
            // errors gets the same non-null rule as body and cmd.
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;
            
            // Entries 4 to 8 (RawJSON, ModifiedJSON, JSONModified, IsEmpty, HasErrors) have no
            // getter or setter and IgnoreCondition Always. They stay in the table so the
            // properties are known, but they are never written and never filled from JSON. The
            // direct handler below leaves them out as well.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("RawJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Type.EmptyTypes, null),
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(
                options,
                info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;
            
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("ModifiedJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(string), global::System.Type.EmptyTypes, null),
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(
                options,
                info5);
            properties[5].IsGetNullable = false;
            properties[5].IsSetNullable = false;
            
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("JSONModified", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), global::System.Type.EmptyTypes, null),
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(
                options,
                info6);
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), global::System.Type.EmptyTypes, null),
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(
                options,
                info7);
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("HasErrors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, typeof(bool), global::System.Type.EmptyTypes, null),
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(
                options,
                info8);
            return properties;
        }
        // Direct write path for EventDataListResponse. It emits one object with exactly four
        // members in a fixed order, for example {"body":…,"result":true,"cmd":"…","errors":…},
        // with no indentation. It bypasses the property table, so any change to wire names or to
        // which members are ignored must be made here as well as in EventDataListResponsePropInit.
        private void EventDataListResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Response.EventDataListResponse? value)
        {
            // A null response is written as the JSON literal null rather than as an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            // WritePropertyName writes only the key, so the next write must supply its value; the
            // nested EventDataList handler does that before anything else is written.
            writer.WritePropertyName(PropName_body);
            EventDataListSerializeHandler(writer, value.DataList);
            // result is always present as true or false, since Success is a bool with no ignore
            // condition.
            writer.WriteBoolean(PropName_result, value.Success);
            writer.WriteString(PropName_cmd, value.Command);
            // errors follows the same key-then-nested-handler pattern as body, using the
            // CmdResponseErrorMsg handler.
            writer.WritePropertyName(PropName_errors);
            CmdResponseErrorMsgSerializeHandler(writer, value.Errors);
            // Closes the object opened above; every path past the null check writes one balanced
            // start/end pair.
            writer.WriteEndObject();
        }
        // Resolves through Options.GetTypeInfo instead of calling Create_EventQueueInfoResponse
        // directly, so the options' resolver chain and converters decide the result. The ??=
        // stores the first result in the field, and later reads return that same instance.
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.EventQueueInfoResponse> EventQueueInfoResponse
        {
            get => _EventQueueInfoResponse ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.EventQueueInfoResponse>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.EventQueueInfoResponse));
        }
        // Builds EventQueueInfoResponse's type info for the given options. If the options carry a
        // converter for this type, the type info from that converter is returned and no property
        // table is ever built. Otherwise the object metadata is assembled from the values below.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.EventQueueInfoResponse> Create_EventQueueInfoResponse(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.EventQueueInfoResponse>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.EventQueueInfoResponse> jsonTypeInfo))
            {
                // Reading creates the object with its parameterless constructor and then sets
                // properties one by one, so the type must keep a usable parameterless constructor.
                // The property initializer captures options and ignores its own argument, and the
                // serializer calls it only when it configures this type info. SerializeHandler is
                // the direct write path, which the serializer may use in place of the table when
                // the options match the context's own settings.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Response.EventQueueInfoResponse>
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.Response.EventQueueInfoResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => EventQueueInfoResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.EventQueueInfoResponse).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Type.EmptyTypes, modifiers: null),
                    SerializeHandler = EventQueueInfoResponseSerializeHandler
                };
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.EventQueueInfoResponse>(options, objectInfo);
                // Null leaves number handling to whatever the options specify.
                jsonTypeInfo.NumberHandling = null;
            }
            // Set on both branches, including the converter branch, so the returned type info is
            // recorded as coming from this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS0618
