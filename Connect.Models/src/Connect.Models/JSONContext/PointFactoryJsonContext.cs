/*
 * Writes OutputPoint values as JSON by hand and supplies the serialization metadata for
 * ArmingServicePoint inside a System.Text.Json serializer context. The ArmingServicePoint property
 * fetches that metadata through Options once and caches it. Create_ArmingServicePoint either keeps
 * a runtime custom converter's metadata or builds object metadata around a parameterless
 * constructor and a direct serialize handler.
 */
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Connect.Models.JSONContext
{
	internal partial class PointFactoryJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
	{
		private void OutputPointSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Points.OutputPoint value)
		{
			// A null point becomes a JSON null and returns early, so no object braces are written.
			if (value == null)
			{
				writer.WriteNullValue();
				return;
			}
			// Keys appear in the output in exactly the order of these writes.
			writer.WriteStartObject();
			writer.WriteNumber(PropName_outputSubscriberList, value.OutputSubscriberList);
			writer.WriteNumber(PropName_outputPublisherList, value.OutputPublisherList);
			writer.WriteNumber(PropName_outputOperationMode, value.OutputOperationMode);
			writer.WriteNumber(PropName_outputOperationDelay, value.OutputOperationDelay);
			writer.WriteNumber(PropName_outputPointNo, value.OutputPointNo);
			writer.WriteNumber(PropName_floorNumber, value.FloorNumber);
			// A null type is left out entirely, so the key is missing rather than written as null.
			var typeValue = value.PointType;
			if (typeValue != null)
			{
				writer.WriteString(PropName_type, typeValue);
			}
			writer.WriteNumber(PropName_index, value.Index);
			writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
			writer.WriteNumber(PropName_deviceId, value.DeviceId);
			writer.WriteNumber(PropName_pointId, value.PointId);
			writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
			writer.WriteNumber(PropName_pointDriver, value.PointDriver);
			writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
			writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
			writer.WriteNumber(PropName_iPointTick, value.PointTick);

			writer.WriteEndObject();
		}

		public JsonTypeInfo<ArmingServicePoint> ArmingServicePoint
		{
			// The first read stores the cast result in the field, and later reads return it
			// without consulting Options.
			get => _ArmingServicePoint ??= (JsonTypeInfo<ArmingServicePoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.Pseudo.ArmingServicePoint));
		}

		private JsonTypeInfo<ArmingServicePoint> Create_ArmingServicePoint(JsonSerializerOptions options)
		{
			// When the options carry a custom converter for this type, its metadata is used as is
			// and no object metadata is built.
			if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.Pseudo.ArmingServicePoint>(options, out JsonTypeInfo<global::Connect.Models.REST.Points.Pseudo.ArmingServicePoint> jsonTypeInfo))
			{
				JsonObjectInfoValues<global::Connect.Models.REST.Points.Pseudo.ArmingServicePoint> objectInfo = new JsonObjectInfoValues<global::Connect.Models.REST.Points.Pseudo.ArmingServicePoint>
				{
					ObjectCreator = () => new global::Connect.Models.REST.Points.Pseudo.ArmingServicePoint(),
					ObjectWithParameterizedConstructorCreator = null,
					PropertyMetadataInitializer = _ => ArmingServicePointPropInit(options),
					ConstructorParameterMetadataInitializer = null,
					ConstructorAttributeProviderFactory = () => typeof(global::Connect.Models.REST.Points.Pseudo.ArmingServicePoint).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
					SerializeHandler = ArmingServicePointSerializeHandler
				};



				jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Points.Pseudo.ArmingServicePoint>(options, objectInfo);
				// Null leaves number handling to whatever the options specify.
				jsonTypeInfo.NumberHandling = null;
			}
			jsonTypeInfo.OriginatingResolver = this;
			return jsonTypeInfo;
		}
	}
}
