/*
 * Supplies hand-written System.Text.Json metadata for a partial JsonSerializerContext covering
 * VersionResponse, List<EventData> and System.Net.IPAddress. For VersionResponse, a property table
 * maps CLR properties to their JSON names, and a fast-path handler writes the same four wire
 * fields in a fixed order. The list and IPAddress type infos are fetched lazily through Options,
 * cached in fields, and built by Create_ methods that defer to any runtime custom converter. The
 * serialize handlers call each other for nested values: the list handler calls
 * EventDataSerializeHandler for each element, and the VersionResponse handler calls
 * VersionInfoSerializeHandler and CmdResponseErrorMsgSerializeHandler.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;



namespace Connect.Models.JSONContext;


internal partial class CmdResponseJsonContext : JsonSerializerContext {

	// VersionResponse Property Init
	private static JsonPropertyInfo[] VersionResponsePropInit(JsonSerializerOptions options) {

		// Nine slots: index 0 is the VersionResponse payload, 1 to 3 are the serialized
		// CmdResponse fields (result, cmd, errors), and 4 to 8 are members that are always
		// ignored; adding a property means resizing this array.
		JsonPropertyInfo[] properties = new JsonPropertyInfo[9];

		// Data is the only entry declared on VersionResponse itself, and it is read and written
		// under the JSON name "body"; the AttributeProviderFactory reflection lookup runs only
		// when attributes are actually requested.
		properties[0] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<VersionInfo> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(VersionResponse),
			Converter = null,
			Getter = (obj) => ((VersionResponse)obj).Data,
			Setter = (obj, value) => ((VersionResponse)obj).Data = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Data",
			JsonPropertyName = "body",
			AttributeProviderFactory = () => typeof(VersionResponse).GetProperty("Data", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(VersionInfo), System.Array.Empty<Type>(), null)
		});
		// The nullability flags mark the property as non-nullable in both directions, which the
		// serializer enforces only when the options turn on nullable-annotation checks.
		properties[0].IsGetNullable = false;
		properties[0].IsSetNullable = false;

		// These entries cast the instance to CmdResponse, so they depend on VersionResponse
		// exposing CmdResponse's members, as the serialize handler's value.Success access also
		// does; bool needs no nullability flags.
		properties[1] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(CmdResponse),
			Converter = null,
			Getter = (obj) => ((CmdResponse)obj).Success,
			Setter = (obj, value) => ((CmdResponse)obj).Success = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Success",
			JsonPropertyName = "result",
			AttributeProviderFactory = () => typeof(CmdResponse).GetProperty("Success", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(bool), System.Array.Empty<Type>(), null)
		});

		properties[2] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(CmdResponse),
			Converter = null,
			Getter = (obj) => ((CmdResponse)obj).Command,
			Setter = (obj, value) => ((CmdResponse)obj).Command = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Command",
			JsonPropertyName = "cmd",
			AttributeProviderFactory = () => typeof(CmdResponse).GetProperty("Command", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(string), System.Array.Empty<Type>(), null)
		});
		properties[2].IsGetNullable = false;
		properties[2].IsSetNullable = false;

		properties[3] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<CmdResponseErrorMsg> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(CmdResponse),
			Converter = null,
			Getter = (obj) => ((CmdResponse)obj).Errors,
			Setter = (obj, value) => ((CmdResponse)obj).Errors = value,
			IgnoreCondition = null,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "Errors",
			JsonPropertyName = "errors",
			AttributeProviderFactory = () => typeof(CmdResponse).GetProperty("Errors", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(CmdResponseErrorMsg), System.Array.Empty<Type>(), null)
		});
		properties[3].IsGetNullable = false;
		properties[3].IsSetNullable = false;

		// With Getter and Setter null and IgnoreCondition Always, RawJSON is never read from or
		// written to JSON; it is listed only so the metadata knows the member exists. The same
		// pattern covers indices 5 through 8.
		properties[4] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(CmdResponse),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "RawJSON",
			JsonPropertyName = null,
			AttributeProviderFactory = () => typeof(CmdResponse).GetProperty("RawJSON", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(string), System.Array.Empty<Type>(), null)
		});
		properties[4].IsGetNullable = false;
		properties[4].IsSetNullable = false;

		properties[5] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<string> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(CmdResponse),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "ModifiedJSON",
			JsonPropertyName = null,
			AttributeProviderFactory = () => typeof(CmdResponse).GetProperty("ModifiedJSON", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(string), System.Array.Empty<Type>(), null)
		});
		properties[5].IsGetNullable = false;
		properties[5].IsSetNullable = false;

		properties[6] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(CmdResponse),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "JSONModified",
			JsonPropertyName = null,
			AttributeProviderFactory = () => typeof(CmdResponse).GetProperty("JSONModified", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(bool), System.Array.Empty<Type>(), null)
		});

		properties[7] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(CmdResponse),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "IsEmpty",
			JsonPropertyName = null,
			AttributeProviderFactory = () => typeof(CmdResponse).GetProperty("IsEmpty", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(bool), System.Array.Empty<Type>(), null)
		});

		properties[8] = JsonMetadataServices.CreatePropertyInfo(options, new JsonPropertyInfoValues<bool> {
			IsProperty = true,
			IsPublic = true,
			IsVirtual = false,
			DeclaringType = typeof(CmdResponse),
			Converter = null,
			Getter = null,
			Setter = null,
			IgnoreCondition = JsonIgnoreCondition.Always,
			HasJsonInclude = false,
			IsExtensionData = false,
			NumberHandling = null,
			PropertyName = "HasErrors",
			JsonPropertyName = null,
			AttributeProviderFactory = () => typeof(CmdResponse).GetProperty("HasErrors", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(bool), System.Array.Empty<Type>(), null)
		});

		// The array order matches the order VersionResponseSerializeHandler writes the four
		// non-ignored fields.
		return properties;
	}

	/// <summary>
	/// Fast path that writes JSON directly without walking the property table, so it must be kept
	/// in step with VersionResponsePropInit whenever a field is added or renamed; the five ignored
	/// members are simply never written.
	/// </summary>
	private void VersionResponseSerializeHandler(Utf8JsonWriter writer, VersionResponse? value) {
		// A null response becomes the JSON literal null rather than an empty object.
		if (value == null) {
			writer.WriteNullValue();
			return;
		}

		writer.WriteStartObject();

		// The property name goes out first, and the nested handler then writes the value, which is
		// how a nested object is placed under a key with Utf8JsonWriter.
		writer.WritePropertyName(PropName_body);
		VersionInfoSerializeHandler(writer, value.Data);

		// Scalar fields use the combined name-and-value writers, giving an output order of body,
		// result, cmd, errors.
		writer.WriteBoolean(PropName_result, value.Success);

		writer.WriteString(PropName_cmd, value.Command);

		// Errors is written by its own handler, in the same way as Data.
		writer.WritePropertyName(PropName_errors);
		CmdResponseErrorMsgSerializeHandler(writer, value.Errors);

		writer.WriteEndObject();
	}

	// List<EventData> /////////////////////////////////////////////////////////
	public JsonTypeInfo<List<EventData>> ListEventData => _ListEventData ??= (JsonTypeInfo<List<EventData>>)Options.GetTypeInfo(typeof(List<EventData>));

	/// <summary>
	/// Returns type info for List&lt;EventData&gt;, whichever branch builds it.
	/// </summary>
	private JsonTypeInfo<List<EventData>> Create_ListEventData(JsonSerializerOptions options) {
		// If the options carry a custom converter for this list type, its type info is used as is
		// and the collection metadata below is skipped.
		if (!TryGetTypeInfoForRuntimeCustomConverter<List<EventData>>(options, out JsonTypeInfo<List<EventData>> jsonTypeInfo)) {
			JsonCollectionInfoValues<List<EventData>> objectInfo = new() {
				ObjectCreator = () => new List<EventData>(),
				SerializeHandler = ListEventDataSerializeHandler
			};

			// Collection metadata gets a parameterless list creator for reading and the indexed
			// handler below for writing.
			jsonTypeInfo = JsonMetadataServices.CreateListInfo<List<EventData>, EventData>(options, objectInfo);
			// Null NumberHandling means the list inherits the number handling set on the options.
			jsonTypeInfo.NumberHandling = null;
		}

		// Set in both branches, so every type info returned here records this context as its
		// source resolver.
		jsonTypeInfo.OriginatingResolver = this;
		return jsonTypeInfo;
	}

	/// <summary>
	/// A null list writes null, and an empty list writes [].
	/// </summary>
	private void ListEventDataSerializeHandler(Utf8JsonWriter writer, List<EventData>? value) {
		if (value == null) {
			writer.WriteNullValue();
			return;
		}

		writer.WriteStartArray();

		// Elements are written in list order; EventDataSerializeHandler is responsible for each
		// element, including null entries.
		for (int i = 0; i < value.Count; i++) {
			EventDataSerializeHandler(writer, value[i]);
		}

		writer.WriteEndArray();
	}

	// IPAddress ///////////////////////////////////////////////////////////////////
	/// <summary>
	/// Defines how to serialize and deserialize values of type System.Net.IPAddress
	/// </summary>
	public JsonTypeInfo<System.Net.IPAddress> IPAddress => _IPAddress ??= (JsonTypeInfo<System.Net.IPAddress>)Options.GetTypeInfo(typeof(System.Net.IPAddress));
	/// <summary>
	/// Follows the same pattern as Create_ListEventData, but builds object metadata instead of
	/// collection metadata.
	/// </summary>
	private JsonTypeInfo<System.Net.IPAddress> Create_IPAddress(JsonSerializerOptions options) {
		if (!TryGetTypeInfoForRuntimeCustomConverter<System.Net.IPAddress>(options, out JsonTypeInfo<System.Net.IPAddress> jsonTypeInfo)) {
			// No creator delegates are supplied, so this metadata gives the serializer no way to
			// construct an IPAddress when reading.
			JsonObjectInfoValues<System.Net.IPAddress> objectInfo = new() {
				ObjectCreator = default,
				ObjectWithParameterizedConstructorCreator = default,
				PropertyMetadataInitializer = _ => IPAddressPropInit(options),
				ConstructorParameterMetadataInitializer = default,
				ConstructorAttributeProviderFactory = default,
				SerializeHandler = IPAddressSerializeHandler
			};

			// The property initializer lambda discards its context argument and calls
			// IPAddressPropInit with the captured options only when property metadata is needed.
			jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<System.Net.IPAddress>(options, objectInfo);
			jsonTypeInfo.NumberHandling = null;
		}

		jsonTypeInfo.OriginatingResolver = this;
		return jsonTypeInfo;
	}
}
