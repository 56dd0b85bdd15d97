/*
 * Supplies System.Text.Json metadata for two response types so they can be read and written
 * without reflection-based discovery. The GetCardsResponse accessor builds its type info once
 * through the options and caches it. The EventQueueInfoResponse code has two parts: a property
 * table that maps CLR names to wire names and marks internal state as ignored, and a hand-ordered
 * write path that emits the same four JSON members directly to a Utf8JsonWriter.
 */
using Connect.Models.REST.Response;
using Connect.Models.REST.Response.Models;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Connect.Models.JSONContext
{
	internal partial class CmdResponseJsonContext : JsonSerializerContext
	{
		// GetCardsResponse

		public JsonTypeInfo<GetCardsResponse> GetCardsResponse => _GetCardsResponse ??= (JsonTypeInfo<GetCardsResponse>)Options.GetTypeInfo(typeof(GetCardsResponse));

		/// <summary>
		/// Builds the type info that Options.GetTypeInfo returns for GetCardsResponse. Only the
		/// object shell is set here; property details come later, through GetCardsResponsePropInit.
		/// </summary>
		private JsonTypeInfo<GetCardsResponse> Create_GetCardsResponse(JsonSerializerOptions options)
		{
			// If the options carry a runtime converter for GetCardsResponse, that converter's type
			// info is used as is and the object metadata below is skipped.
			if (!TryGetTypeInfoForRuntimeCustomConverter<GetCardsResponse>(options, out JsonTypeInfo<GetCardsResponse> jsonTypeInfo))
			{
				// Instances are made with the parameterless constructor, so the type needs no
				// constructor binding. PropertyMetadataInitializer is a callback, so the property
				// table is built only when first needed.
				var objectInfo = new JsonObjectInfoValues<GetCardsResponse>
				{
					ObjectCreator = () => new GetCardsResponse(),
					ObjectWithParameterizedConstructorCreator = null,
					PropertyMetadataInitializer = _ => GetCardsResponsePropInit(options),
					ConstructorParameterMetadataInitializer = null,
					ConstructorAttributeProviderFactory = () => typeof(GetCardsResponse).GetConstructor(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, Array.Empty<Type>(), null)!,
					SerializeHandler = GetCardsResponseSerializeHandler
				};
				jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<GetCardsResponse>(options, objectInfo);
				// Number handling stays at its default, so numbers inside this type are not read
				// from JSON strings unless a property says otherwise.
				jsonTypeInfo.NumberHandling = default;
			}
			// Set on both paths, so a converter-supplied info also reports this context as its
			// source resolver.
			jsonTypeInfo.OriginatingResolver = this;
			return jsonTypeInfo;
		}

		#region CmdResponse

		/// <summary>
		/// Returns the nine property descriptors for EventQueueInfoResponse. Only Queue is declared
		/// on EventQueueInfoResponse itself; the other eight are read through casts to CmdResponse.
		/// </summary>
		private static JsonPropertyInfo[] EventQueueInfoResponsePropInit(JsonSerializerOptions options)
		{
			// The size must match the count of infoN entries below; a tenth entry would throw
			// IndexOutOfRangeException.
			var properties = new JsonPropertyInfo[9];
			// Queue travels under the JSON name "body", not its CLR name, so a payload such as
			// {"body":{...}} fills Queue.
			var info0 = new JsonPropertyInfoValues<EventQueueInfo>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(EventQueueInfoResponse),
				Converter = null,
				Getter = static obj => ((EventQueueInfoResponse)obj).Queue,
				Setter = static (obj, value) => { var typedObj = (EventQueueInfoResponse)obj; typedObj.Queue = value; },
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Queue",
				JsonPropertyName = "body",
				AttributeProviderFactory = static () => typeof(EventQueueInfoResponse).GetProperty("Queue", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(EventQueueInfo), Array.Empty<Type>(), null)
			};
			properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
			// Marking get and set as non-nullable means null is rejected for Queue when the
			// options enforce nullable annotations. The bool entries skip these flags because a
			// bool cannot be null.
			properties[0].IsGetNullable = false;
			properties[0].IsSetNullable = false;

			// Success maps to "result", so {"result":true} sets Success to true.
			var info1 = new JsonPropertyInfoValues<bool>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(CmdResponse),
				Converter = null,
				Getter = static obj => ((CmdResponse)obj).Success,
				Setter = static (obj, value) => { var typedObj = (CmdResponse)obj; typedObj.Success = value; },
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Success",
				JsonPropertyName = "result",
				AttributeProviderFactory = static () => typeof(CmdResponse).GetProperty("Success", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
			};
			properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

			// Command maps to "cmd".
			var info2 = new JsonPropertyInfoValues<string>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(CmdResponse),
				Converter = null,
				Getter = static obj => ((CmdResponse)obj).Command,
				Setter = static (obj, value) => { var typedObj = (CmdResponse)obj; typedObj.Command = value; },
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Command",
				JsonPropertyName = "cmd",
				AttributeProviderFactory = static () => typeof(CmdResponse).GetProperty("Command", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(string), Array.Empty<Type>(), null)
			};
			properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
			properties[2].IsGetNullable = false;
			properties[2].IsSetNullable = false;

			// Errors maps to "errors" and holds a single CmdResponseErrorMsg, not a list.
			var info3 = new JsonPropertyInfoValues<CmdResponseErrorMsg>
			{
				IsProperty = true,
				IsPublic = true,
				IsVirtual = false,
				DeclaringType = typeof(CmdResponse),
				Converter = null,
				Getter = static obj => ((CmdResponse)obj).Errors,
				Setter = static (obj, value) => { var typedObj = (CmdResponse)obj; typedObj.Errors = value; },
				IgnoreCondition = null,
				HasJsonInclude = false,
				IsExtensionData = false,
				NumberHandling = null,
				PropertyName = "Errors",
				JsonPropertyName = "errors",
				AttributeProviderFactory = static () => typeof(CmdResponse).GetProperty("Errors", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(CmdResponseErrorMsg), Array.Empty<Type>(), null)
			};
			properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
			properties[3].IsGetNullable = false;
			properties[3].IsSetNullable = false;

			// This entry and the four after it use JsonIgnoreCondition.Always with null getter and
			// setter, so RawJSON, ModifiedJSON, JSONModified, IsEmpty and HasErrors are never read
			// from or written to JSON. They are still listed so the type's metadata accounts for
			// every property.
			var info4 = new JsonPropertyInfoValues<string>
			{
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
				AttributeProviderFactory = static () => typeof(CmdResponse).GetProperty("RawJSON", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(string), Array.Empty<Type>(), null)
			};
			properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
			properties[4].IsGetNullable = false;
			properties[4].IsSetNullable = false;

			var info5 = new JsonPropertyInfoValues<string>
			{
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
				AttributeProviderFactory = static () => typeof(CmdResponse).GetProperty("ModifiedJSON", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(string), Array.Empty<Type>(), null)
			};
			properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);
			properties[5].IsGetNullable = false;
			properties[5].IsSetNullable = false;

			var info6 = new JsonPropertyInfoValues<bool>
			{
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
				AttributeProviderFactory = static () => typeof(CmdResponse).GetProperty("JSONModified", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
			};
			properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

			var info7 = new JsonPropertyInfoValues<bool>
			{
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
				AttributeProviderFactory = static () => typeof(CmdResponse).GetProperty("IsEmpty", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
			};
			properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

			var info8 = new JsonPropertyInfoValues<bool>
			{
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
				AttributeProviderFactory = static () => typeof(CmdResponse).GetProperty("HasErrors", BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, typeof(bool), Array.Empty<Type>(), null)
			};
			properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);
			// Slot order (Queue, Success, Command, Errors, then the ignored ones) matches the
			// order the write handler below uses for the visible members.
			return properties;
		}

		/// <summary>
		/// Write path that skips the per-property metadata and writes the object field by field. It
		/// must be kept in step with the property table above: a renamed or added JSON member has
		/// to change in both places.
		/// </summary>
		private void EventQueueInfoResponseSerializeHandler(Utf8JsonWriter writer, EventQueueInfoResponse? value)
		{
			// A null response becomes a JSON null literal rather than an empty object.
			if (value is null)
			{
				writer.WriteNullValue();
				return;
			}

			writer.WriteStartObject();
			// For nested objects, the name is written first; the nested handler then writes the
			// value, which may be its own object or null.
			writer.WritePropertyName(PropName_body);
			EventQueueInfoSerializeHandler(writer, value.Queue);
			// Output order is fixed as body, result, cmd, errors, e.g.
			// {"body":{...},"result":true,"cmd":"...","errors":{...}}.
			writer.WriteBoolean(PropName_result, value.Success);
			writer.WriteString(PropName_cmd, value.Command);
			// Errors is always written, even when it is null. The ignored CmdResponse members
			// never appear here.
			writer.WritePropertyName(PropName_errors);
			CmdResponseErrorMsgSerializeHandler(writer, value.Errors);
			writer.WriteEndObject();
		}
		#endregion
	}
}
