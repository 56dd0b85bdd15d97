/*
 * Describes the REST command response types to System.Text.Json, so they can be written and read
 * without reflecting over their members at run time. Each response type gets a type-info entry.
 * The entry holds a property table that binds C# properties to JSON names, plus a handler that
 * writes the object directly. Create_TimeResponse builds such an entry when the options first ask
 * for it. PointStatusResponsePropInit supplies the property table for PointStatusResponse, and
 * PointStatusResponseSerializeHandler is its direct writer. The options set on the class give
 * compact output, camelCase names for properties without an explicit JSON name, and the
 * IPAddressOrStringConverter.
 */
#pragma warning disable CS0162
#pragma warning disable CS0219
#pragma warning disable CS8600
#pragma warning disable CS8601
#pragma warning disable CS8602
#pragma warning disable CS8603
#pragma warning disable CS8604
#pragma warning disable CS8605
#pragma warning disable SYSLIB1036

namespace Connect.Models.JSONContext
{
    // The JsonSerializable list decides which root types this context can resolve; a type that is
    // neither listed nor reachable through a listed type's properties has no metadata here.
    // Metadata plus Serialization mode means each type gets both a property table, which reading
    // uses, and a direct write handler. The converter listed in the options is added to the
    // options the context builds.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "10.0.14.17701")]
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
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization, Converters = new global::System.Type[] {typeof(global::Connect.Models.REST.Converters.IPAddressOrStringConverter)})]
    internal partial class CmdResponseJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        // Builds the nine property descriptors for PointStatusResponse, in the order the
        // serializer uses whenever it goes through metadata rather than the direct handler. Slot 0
        // is declared on PointStatusResponse itself; slots 1 to 8 come from CmdResponse, whose
        // getters cast the same object to CmdResponse. Slots 0 to 3 map to body, result, cmd and
        // errors, while slots 4 to 8 only record properties that are always ignored.
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] PointStatusResponsePropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array length must equal the number of slots filled below, so adding a mapped
            // property means growing it and filling one more index.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[9];

            // JsonPropertyName is set explicitly, so the camelCase policy does not apply:
            // PointStatusValue travels as "body", and {"body":{...}} fills PointStatusValue on
            // read.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::Connect.Models.REST.Response.Models.PointStatus?>()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.PointStatusResponse),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.PointStatusResponse)obj).PointStatusValue,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.PointStatusResponse)obj).PointStatusValue = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointStatusValue",
                JsonPropertyName = "body",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.PointStatusResponse).GetProperty("PointStatusValue", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::Connect.Models.REST.Response.Models.PointStatus), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Converter is null, so the property uses whatever converter these options resolve for
            // its type.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::Connect.Models.REST.Response.Models.PointStatus?>(options, info0);
            // Marks the property as not taking null for the nullable-annotation check, which the
            // serializer enforces only when RespectNullableAnnotations is on in the options.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            // Success is written and read under "result", so {"result":true} sets Success to true.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Success", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            // No nullability flags are set for bool slots, because a value type can never hold
            // null.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info1);

            // Command is mapped to the JSON name "cmd".
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Command", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // As with body, these flags make a null cmd an error only when nullable annotations
            // are respected.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            // Errors keeps the JSON name "errors" and is serialized through the metadata for
            // CmdResponseErrorMsg.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::Connect.Models.REST.Response.CmdResponseErrorMsg?>()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Errors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(global::Connect.Models.REST.Response.CmdResponseErrorMsg), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg?>(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            // RawJSON and the four slots after it have no getter or setter and an Always ignore
            // condition, so the serializer neither writes them nor fills them from JSON.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("RawJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // The descriptor still occupies a slot so that the ignored property is known to the
            // type info rather than treated as absent.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;

            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("ModifiedJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info5);
            properties[5].IsGetNullable = false;
            properties[5].IsSetNullable = false;

            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("JSONModified", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            // JSONModified is ignored the same way, so it is never part of the JSON and never set
            // from it.
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info6);

            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            // IsEmpty is ignored the same way.
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info7);

            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("HasErrors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            // HasErrors fills the last index, 8, which matches the array length of nine.
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info8);

            // The caller receives a fresh array on each call; PropertyMetadataInitializer invokes
            // this only when the property table is first needed.
            return properties;
        }

        // Writes a PointStatusResponse straight to the writer without consulting the property
        // table, so it emits only the four mapped members, in the fixed order body, result, cmd,
        // errors, and never the ignored ones. Example: Success true and Command "x" give
        // {"body":…,"result":true,"cmd":"x","errors":…}.
        private void PointStatusResponseSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Response.PointStatusResponse? value)
        {
            // A null response becomes the JSON literal null instead of an object.
            if (value == null)
            {
                // Returning right after the null literal keeps the writer from opening an object
                // for a missing value.
                writer.WriteNullValue();
                return;
            }
            // Every property name below is written inside this object, so the start and end calls
            // must stay paired.
            writer.WriteStartObject();
            writer.WritePropertyName(PropName_body);
            // The nested value goes to the PointStatus handler as is, so that handler decides how
            // a null PointStatusValue is written.
            PointStatusSerializeHandler(writer, value.PointStatusValue);
            // WriteBoolean writes the name and value together, so no separate WritePropertyName
            // call precedes it.
            writer.WriteBoolean(PropName_result, value.Success);
            // Utf8JsonWriter writes a JSON null literal for a null Command string.
            writer.WriteString(PropName_cmd, value.Command);
            writer.WritePropertyName(PropName_errors);
            // Errors is passed on as is, so the CmdResponseErrorMsg handler decides how a null
            // Errors value appears.
            CmdResponseErrorMsgSerializeHandler(writer, value.Errors);
            writer.WriteEndObject();
        }
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for
        /// a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.TimeResponse> TimeResponse => _TimeResponse ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.TimeResponse>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.TimeResponse));
        // Runs when the options first resolve TimeResponse through this context; the public
        // TimeResponse accessor then caches the result in its backing field.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.TimeResponse> Create_TimeResponse(global::System.Text.Json.JsonSerializerOptions options)
        {
            // If the options carry a converter for TimeResponse, the helper returns type info
            // built around that converter, and the object description below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.TimeResponse>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.TimeResponse>? jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Response.TimeResponse>()
                {
                    // Reading creates the object through its parameterless constructor and then
                    // assigns properties one by one; there is no constructor-parameter binding,
                    // since both parameterized entries are null.
                    ObjectCreator = static () => new global::Connect.Models.REST.Response.TimeResponse(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => TimeResponsePropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.TimeResponse).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = TimeResponseSerializeHandler
                };

                // A null NumberHandling leaves number handling to the setting in the options.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.TimeResponse>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both paths, the converter one included, so the type info is recorded as
            // coming from this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS0162
#pragma warning restore CS0219
#pragma warning restore CS8600
#pragma warning restore CS8601
#pragma warning restore CS8602
#pragma warning restore CS8603
#pragma warning restore CS8604
#pragma warning restore CS8605
#pragma warning restore SYSLIB1036
