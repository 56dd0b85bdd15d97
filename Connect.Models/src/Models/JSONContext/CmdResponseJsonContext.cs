/*
 * Describes to System.Text.Json how to read and write two response types without reflection-based
 * discovery. A nine-entry property table for DeviceIdResponse maps four members to the JSON names
 * body, result, cmd and errors, and marks five others as always ignored. A direct writer emits
 * those same four members in a fixed order and hands the nested values to the class's other
 * serialize handlers. DeviceStatusResponse32 metadata is built on first request through
 * Options.GetTypeInfo and then cached in a field.
 */
#pragma warning disable CS8669 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context

namespace Connect.Models.JSONContext
{
    using global::System;
    using global::System.Collections;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Converters;
    using global::System.Text.Json.Serialization.Metadata;
    using global::System.Diagnostics.CodeAnalysis;
    using global::Connect.Models.REST.CommonModels;
    using global::Connect.Models.REST.Response;

    internal partial class CmdResponseJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
		/// <summary>
		/// Builds the property table for DeviceIdResponse. Slot 0 is declared on DeviceIdResponse
		/// itself and slots 1 to 8 on CmdResponse, so the inherited CmdResponse members come after
		/// Data. Each getter and setter casts the incoming object to the declaring type, so the
		/// table only fits DeviceIdResponse or a type derived from it.
		/// </summary>
		private static JsonPropertyInfo[] DeviceIdResponsePropInit(JsonSerializerOptions options)
		{
			// The size must equal the number of slots filled below, 0 through 8. A larger array
			// would leave null entries, and a smaller one would throw IndexOutOfRangeException.
			var info = new JsonPropertyInfo[9];
			// Data is read and written under the JSON name "body", not under its C# name.
			info[0] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::Connect.Models.REST.CommonModels.DeviceIdContract?>
			{
				// AttributeProviderFactory looks the property up by name, declared type and an
				// empty index-parameter list. Renaming Data or changing its type makes the lookup
				// return null.
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.DeviceIdResponse),
				Converter = null,
				Getter = static obj => ((global::Connect.Models.REST.Response.DeviceIdResponse)obj).Data,
				Setter = static (obj, value) => ((global::Connect.Models.REST.Response.DeviceIdResponse)obj).Data = value!,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Data",
				JsonPropertyName = "body",
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.DeviceIdResponse).GetProperty("Data", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::Connect.Models.REST.CommonModels.DeviceIdContract), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			// Marks Data as non-nullable in both directions. When the options turn on
			// nullable-annotation checks, writing or reading a null body fails instead of passing
			// through.
			info[0].IsGetNullable = false;
			info[0].IsSetNullable = false;
			// Success is a bool stored under "result". It is a value type, so no nullability flags
			// are set on it.
			info[1] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
				Converter = null,
				Getter = static obj => ((global::Connect.Models.REST.Response.CmdResponse)obj).Success,
				Setter = static (obj, value) => ((global::Connect.Models.REST.Response.CmdResponse)obj).Success = value!,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Success",
				JsonPropertyName = "result",
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Success", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			// Command maps to "cmd". The flags that follow mark it non-nullable even though the
			// declared value type is string?.
			info[2] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string?>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
				Converter = null,
				Getter = static obj => ((global::Connect.Models.REST.Response.CmdResponse)obj).Command,
				Setter = static (obj, value) => ((global::Connect.Models.REST.Response.CmdResponse)obj).Command = value!,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Command",
				JsonPropertyName = "cmd",
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Command", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			info[2].IsGetNullable = false;
			info[2].IsSetNullable = false;
			// Errors maps to "errors". Its nested object is written by the CmdResponseErrorMsg
			// handler, not inline.
			info[3] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<global::Connect.Models.REST.Response.CmdResponseErrorMsg>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
				Converter = null,
				Getter = static obj => ((global::Connect.Models.REST.Response.CmdResponse)obj).Errors,
				Setter = static (obj, value) => ((global::Connect.Models.REST.Response.CmdResponse)obj).Errors = value!,
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Errors",
				JsonPropertyName = "errors",
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("Errors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::Connect.Models.REST.Response.CmdResponseErrorMsg), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			info[3].IsGetNullable = false;
			info[3].IsSetNullable = false;
			// RawJSON has no getter or setter and uses JsonIgnoreCondition.Always, so it is never
			// written and any matching JSON member is not bound. The entry exists only so the
			// property and its attributes appear in the metadata.
			info[4] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string?>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "RawJSON",
				JsonPropertyName = null,
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("RawJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			info[4].IsGetNullable = false;
			info[4].IsSetNullable = false;
			// ModifiedJSON follows the same always-ignored pattern as RawJSON. It has no accessors
			// and no JSON name.
			info[5] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string?>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "ModifiedJSON",
				JsonPropertyName = null,
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("ModifiedJSON", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			info[5].IsGetNullable = false;
			info[5].IsSetNullable = false;
			// JSONModified is an ignored bool. Like the other value-type entries, it gets no
			// nullability flags.
			info[6] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "JSONModified",
				JsonPropertyName = null,
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("JSONModified", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			// IsEmpty is always ignored, so it never shows up in output even though it is public.
			info[7] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "IsEmpty",
				JsonPropertyName = null,
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			// HasErrors is the last ignored entry and fills the final slot, index 8, of the nine.
			info[8] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(global::Connect.Models.REST.Response.CmdResponse),
				Converter = null,
				Getter = null,
				Setter = null,
				IgnoreCondition = JsonIgnoreCondition.Always,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "HasErrors",
				JsonPropertyName = null,
				AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.CmdResponse).GetProperty("HasErrors", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(bool), global::System.Array.Empty<global::System.Type>(), modifiers: null),
			});
			// Returns the table. The serializer calls this through PropertyMetadataInitializer
			// only when it first needs property metadata.
			return info;
		}

		/// <summary>
		/// Writes a DeviceIdResponse straight to the writer without going through the property
		/// table. It covers only the four mapped members, so a new mapped property must be added
		/// both here and in the table to keep the two paths consistent.
		/// </summary>
		private void DeviceIdResponseSerializeHandler(Utf8JsonWriter writer, global::Connect.Models.REST.Response.DeviceIdResponse? value)
		{
			// A null response becomes the JSON literal null, not an empty object.
			if (value is null)
			{
				writer.WriteNullValue();
				return;
			}
			writer.WriteStartObject();
			// The property name is written first and the nested handler then supplies the value.
			// The handler writes null itself if Data is null.
			writer.WritePropertyName(PropName_body);
			DeviceIdContractSerializeHandler(writer, value.Data);
			// Writes true or false under "result".
			writer.WriteBoolean(PropName_result, value.Success);
			// A null Command is written as a JSON null value for "cmd" rather than being omitted.
			writer.WriteString(PropName_cmd, value.Command);
			// The "errors" name must come before the handler call, because that handler writes
			// only the value.
			writer.WritePropertyName(PropName_errors);
			CmdResponseErrorMsgSerializeHandler(writer, value.Errors);
			writer.WriteEndObject();
		}
        /// <summary>
        /// Each context instance fetches the DeviceStatusResponse32 metadata once and reuses it.
        /// Later reads return the cached field without going back to the options.
        /// </summary>
        public JsonTypeInfo<global::Connect.Models.REST.Response.DeviceStatusResponse32> DeviceStatusResponse32
        {
            // The cast assumes the options resolve this type to its generic JsonTypeInfo form. If
            // another resolver returns a different type, the cast throws InvalidCastException.
            get => _DeviceStatusResponse32 ??= (JsonTypeInfo<global::Connect.Models.REST.Response.DeviceStatusResponse32>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.DeviceStatusResponse32));
        }

        /// <summary>
        /// Produces the metadata for DeviceStatusResponse32, either by deferring to a converter
        /// registered at run time or by describing it as a plain object.
        /// </summary>
        private JsonTypeInfo<global::Connect.Models.REST.Response.DeviceStatusResponse32> Create_DeviceStatusResponse32(JsonSerializerOptions options)
        {
            // If the options carry a custom converter for this type, that converter's type info is
            // kept and the object description below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.DeviceStatusResponse32>(options, out JsonTypeInfo<global::Connect.Models.REST.Response.DeviceStatusResponse32> jsonTypeInfo))
            {
                // Only the default constructor and the property table describe the object here, so
                // parameterized-constructor binding is left off.
                JsonObjectInfoValues<global::Connect.Models.REST.Response.DeviceStatusResponse32> objectInfo = new JsonObjectInfoValues<global::Connect.Models.REST.Response.DeviceStatusResponse32>
                {
                    // Deserialization creates an empty instance with the parameterless constructor
                    // and then assigns properties one at a time.
                    ObjectCreator = () => new global::Connect.Models.REST.Response.DeviceStatusResponse32(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => DeviceStatusResponse32PropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::Connect.Models.REST.Response.DeviceStatusResponse32).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = DeviceStatusResponse32SerializeHandler
                };

                // Turns the description into the typed info used for both reading and writing. The
                // property table stays unbuilt until it is first needed.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.DeviceStatusResponse32>(options, objectInfo);
                // Null means no per-type number handling is set, so the options' own setting
                // applies to this type.
                jsonTypeInfo.NumberHandling = null;
            }

            // Sets OriginatingResolver to this context in both branches, including the
            // custom-converter case.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
