/*
 * Describes to System.Text.Json how point models are read and written, with hand-set property
 * metadata and direct write routines in place of reflection. DeviceManagerPointPropInit lists the
 * BasePoint properties a DeviceManagerPoint exposes, with their JSON key names and accessors.
 * DeviceManagerPointSerializeHandler writes the same keys straight to a Utf8JsonWriter in the same
 * order. Create_DOTLPoint builds the DOTLPoint type info. It uses a converter registered on the
 * options when there is one, and otherwise object metadata whose property list is built only when
 * first needed. The DOTLPoint accessor asks Options for that type info and caches the result.
 */
using System;
using System.Numerics;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;
#pragma warning disable CS8669

namespace Connect.Models.JSONContext
{
    internal partial class PointFactoryJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Builds the property table for DeviceManagerPoint; every entry is declared on BasePoint,
        /// and each getter and setter casts the object to BasePoint. The serializer reads this
        /// table for deserialization, and also for serialization when the direct handler below is
        /// not used.
        /// </summary>
        private static JsonPropertyInfo[] DeviceManagerPointPropInit(JsonSerializerOptions options)
        {
            // The size of 12 must equal the number of entries filled in below; an unfilled slot
            // would leave a null entry in the table. The slot order is the order in which
            // properties appear in the metadata.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[12];
            // PointType is written and read under the lowercase key "type". For every entry here,
            // PropertyName is the C# name and JsonPropertyName is the key used in JSON text.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointType,
                Setter = static (obj, value) => ((BasePoint)obj).PointType = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(string), Array.Empty<Type>(), null),
            });
            // Marks PointType as non-nullable on both get and set. When the options enforce
            // nullable annotations, a null value for this key is rejected instead of being stored.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;
            // The int entries have NumberHandling null, so they follow whatever number handling
            // the options set. For example, reading "index": "5" as a quoted string only works if
            // the options allow numbers in strings.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).Index,
                Setter = static (obj, value) => ((BasePoint)obj).Index = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            // RecordInfo maps to "recordInfo". Like the other int keys, it has no custom
            // converter, so the converter for int on the options is used.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((BasePoint)obj).RecordInfo = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            properties[3] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((BasePoint)obj).DeviceId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            properties[4] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointId,
                Setter = static (obj, value) => ((BasePoint)obj).PointId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            properties[5] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((BasePoint)obj).PointRefNo = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            properties[6] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((BasePoint)obj).PointDriver = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            // The key for PointFlag carries an extra leading "i" ("iPointFlag"), unlike the C#
            // name. JSON text must use the prefixed key or the value will not bind. PointStatus
            // and PointTick below follow the same pattern.
            properties[7] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((BasePoint)obj).PointFlag = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            properties[8] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((BasePoint)obj).PointStatus = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            properties[9] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointTick,
                Setter = static (obj, value) => ((BasePoint)obj).PointTick = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(int), Array.Empty<Type>(), null),
            });
            // Description is listed but ignored in every case: it has no getter or setter and
            // IgnoreCondition Always. It is therefore never written, and a "Description" key in
            // input is not bound to it. It stays in the table so its attributes can still be
            // looked up by reflection.
            properties[10] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, typeof(string), Array.Empty<Type>(), null),
            });
            // The nullability flags are set even though the property is never serialized; they
            // only affect metadata consumers that inspect them.
            properties[10].IsGetNullable = false;
            properties[10].IsSetNullable = false;
            // IsEmpty is also always ignored. It is declared with type object here, and its
            // attribute provider returns null, so no attributes are reported for it.
            properties[11] = JsonMetadataServices.CreatePropertyInfo<object>(options, new JsonPropertyInfoValues<object>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null,
            });
            // The array is returned as is; the serializer keeps this order when it enumerates
            // properties.
            return properties;
        }

        // ----- DeviceManagerPoint -----
        private void DeviceManagerPointSerializeHandler(Utf8JsonWriter writer, DeviceManagerPoint value)
        {
            // A null point becomes the JSON literal null instead of an object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Opens the object. The keys that follow must match those in
            // DeviceManagerPointPropInit so that output from this handler reads back through the
            // metadata path.
            writer.WriteStartObject();
            {
                // Copying PointType into a local reads the property once. When it is null the
                // "type" key is left out entirely rather than written as null. For example, a
                // point with PointType null and Index 3 starts as {"index":3,...}.
                string? __v = value.PointType;
                if (__v != null) writer.WriteString(PropName_type, __v);
            }
            // The nine int values are always written, including zero. Their order matches the
            // metadata table: index, recordInfo, deviceId, pointId, pointRefNo, pointDriver, then
            // the three i-prefixed keys.
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            // PointFlag is written under PropName_iPointFlag, matching the "iPointFlag" key in the
            // metadata. PointStatus and PointTick on the next two lines use their i-prefixed keys
            // the same way.
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            writer.WriteNumber(PropName_iPointTick, value.PointTick);
            // Description and IsEmpty are never written here, which matches their Always ignore
            // condition in the metadata.
            writer.WriteEndObject();
        }

        // ----- DOTLPoint -----
        public JsonTypeInfo<DOTLPoint> DOTLPoint => _DOTLPoint ?? (_DOTLPoint = (JsonTypeInfo<DOTLPoint>)Options.GetTypeInfo(typeof(DOTLPoint)));

        /// <summary>
        /// Called with the options being resolved, and returns the type info for DOTLPoint. The
        /// DOTLPoint accessor reaches it through Options.GetTypeInfo.
        /// </summary>
        private JsonTypeInfo<DOTLPoint> Create_DOTLPoint(JsonSerializerOptions options)
        {
            // If the options carry a converter for DOTLPoint, the type info built around that
            // converter is used. The object metadata below is then skipped completely, including
            // the property table and the direct serialize handler.
            if (!TryGetTypeInfoForRuntimeCustomConverter<DOTLPoint>(options, out JsonTypeInfo<DOTLPoint> jsonTypeInfo))
            {
                // DOTLPoint is created through its parameterless constructor. It has no
                // constructor-parameter metadata, so values are assigned through property setters
                // after the object is created.
                JsonObjectInfoValues<DOTLPoint> objectInfo = new JsonObjectInfoValues<DOTLPoint>
                {
                    ObjectCreator = static () => new DOTLPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => DOTLPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(DOTLPoint).GetConstructor(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance, null, Array.Empty<Type>(), null),
                    SerializeHandler = DOTLPointSerializeHandler,
                };
                // PropertyMetadataInitializer is a lambda, so DOTLPointPropInit runs only when the
                // property list is first needed, not when the type info is created here.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // A null NumberHandling leaves number handling to the options instead of fixing a
                // per-type setting.
                jsonTypeInfo.NumberHandling = null;
            }
            // Both branches, converter-based or object-based, are marked as coming from this
            // context. This links the type info to the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
