/*
 * Supplies System.Text.Json type metadata for PublisherListPoint and ReaderPoint, so the
 * serializer can create, read and write them through delegate getters and setters.
 * Create_PublisherListPoint and Create_ReaderPoint each take the options in use. If those options
 * do not supply a custom converter for the type, each builds object info whose property list comes
 * from a separate initializer that runs only when the property metadata is first needed.
 * PublisherListPoint also gets PublisherListPointSerializeHandler, a direct writer that emits its
 * fields in a fixed order using the PropName_ values. The ReaderPoint property resolves its
 * metadata through Options and caches the result in _ReaderPoint.
 */
#pragma warning disable CS8618, CS9264

namespace Connect.Models.JSONContext
{
    using Connect.Models.REST.Points;
    using System.Runtime.CompilerServices;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    internal partial class PointFactoryJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Returns the metadata for PublisherListPoint under the given options. When a runtime
        /// custom converter is registered, that converter's info is used as is and none of the
        /// object info below is built. In both cases the info is stamped with this context as its
        /// resolver before it is returned.
        /// </summary>
        private JsonTypeInfo<PublisherListPoint> Create_PublisherListPoint(JsonSerializerOptions options)
        {
            // Checking first lets a converter supplied through the options take precedence over
            // the member-by-member description that follows.
            if (!TryGetTypeInfoForRuntimeCustomConverter<PublisherListPoint>(options, out JsonTypeInfo<PublisherListPoint> jsonTypeInfo))
            {
                // The parameterless creator is used when deserializing. The property initializer
                // lambda captures options, so PublisherListPointPropInit runs against the same
                // options only when the properties are actually requested. The constructor lookup
                // searches for a public or non-public instance constructor with no parameters.
                JsonObjectInfoValues<PublisherListPoint> objectInfo = new JsonObjectInfoValues<PublisherListPoint>
                {
                    ObjectCreator = static () => new PublisherListPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => PublisherListPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(PublisherListPoint).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, [], null),
                    SerializeHandler = PublisherListPointSerializeHandler
                };
                // CreateObjectInfo combines the options with the object description. Because
                // SerializeHandler is set, writing can go through
                // PublisherListPointSerializeHandler instead of the per-property list.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<PublisherListPoint>(options, objectInfo);
                // No number handling is set for this type itself.
                jsonTypeInfo.NumberHandling = null;
            }

            // Records that this context produced the info, tying the returned metadata to this
            // resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds 13 property entries in a fixed order. Index 0 is PointIds, declared on
        /// PublisherListPoint. Indices 1 to 12 are declared on BasePoint, and their getters cast to
        /// BasePoint so they work on the derived instance. The array size must match the number of
        /// entries filled, so adding or removing a member means changing 13 and the indices
        /// together.
        /// </summary>
        private static JsonPropertyInfo[] PublisherListPointPropInit(JsonSerializerOptions options)
        {
            JsonPropertyInfo[] properties = new JsonPropertyInfo[13];

            // PointIds maps to the JSON name "pointIDs", with a capital "IDs". When matching is
            // case-sensitive, input using "pointIds" would not bind to this property.
            JsonPropertyInfoValues<ushort[]> info0 = new JsonPropertyInfoValues<ushort[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(PublisherListPoint),
                Converter = null,
                Getter = static obj => ((PublisherListPoint)obj).PointIds,
                Setter = static (obj, value) => ((PublisherListPoint)obj).PointIds = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointIds",
                JsonPropertyName = "pointIDs",
                AttributeProviderFactory = static () => typeof(PublisherListPoint).GetProperty("PointIds", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(ushort[]), [], null)
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo<ushort[]>(options, info0);
            // Marks the reference-typed property as non-nullable for both reading and writing.
            // With RespectNullableAnnotations enabled in the options, a null value here is
            // rejected instead of passed through.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            // PointType is written and read under the short JSON name "type".
            JsonPropertyInfoValues<string> info1 = new JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), [], null)
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // Entries 2 to 10 are int members, mapped to the camel-cased JSON names "index",
            // "recordInfo", "deviceId", "pointId", "pointRefNo" and "pointDriver". As value types
            // they need no nullability flags.
            JsonPropertyInfoValues<int> info2 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo<int>(options, info2);

            JsonPropertyInfoValues<int> info3 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo<int>(options, info3);

            JsonPropertyInfoValues<int> info4 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo<int>(options, info4);

            JsonPropertyInfoValues<int> info5 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo<int>(options, info5);

            JsonPropertyInfoValues<int> info6 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo<int>(options, info6);

            JsonPropertyInfoValues<int> info7 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo<int>(options, info7);

            // PointFlag, PointStatus and PointTick map to "iPointFlag", "iPointStatus" and
            // "iPointTick". The JSON must use these prefixed names to bind to these properties.
            JsonPropertyInfoValues<int> info8 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo<int>(options, info8);

            JsonPropertyInfoValues<int> info9 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[9] = JsonMetadataServices.CreatePropertyInfo<int>(options, info9);

            JsonPropertyInfoValues<int> info10 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), [], null)
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo<int>(options, info10);

            // Description is always ignored. That is why it has no getter, setter or JSON name: it
            // is never read from or written to JSON. Its attribute lookup still finds the string
            // property on BasePoint.
            JsonPropertyInfoValues<string> info11 = new JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), [], null)
            };
            // The nullability flags are set on this ignored entry too, but they have no effect on
            // the JSON because the property is never read or written.
            properties[11] = JsonMetadataServices.CreatePropertyInfo<string>(options, info11);
            properties[11].IsGetNullable = false;
            properties[11].IsSetNullable = false;

            // IsEmpty is described with type object and always ignored. Its attribute provider
            // returns null, so no reflection lookup is made for it.
            JsonPropertyInfoValues<object> info12 = new JsonPropertyInfoValues<object>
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
                AttributeProviderFactory = static () => null
            };
            properties[12] = JsonMetadataServices.CreatePropertyInfo<object>(options, info12);

            return properties;
        }

        /// <summary>
        /// Writes a PublisherListPoint straight to the writer in a fixed key order. Null reference
        /// members are omitted entirely rather than written as null. All nine int members are
        /// always written, and Description and IsEmpty never are. For example, with PointIds null,
        /// PointType "x" and every int 0, the output is
        /// {"type":"x","index":0,"recordInfo":0,...,"iPointTick":0}, with no "pointIDs" key.
        /// </summary>
        private void PublisherListPointSerializeHandler(Utf8JsonWriter writer, PublisherListPoint value)
        {
            if (value == null)
            {
                // A null root value becomes a JSON null literal instead of an empty object.
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Read once into a local so the null check and the write see the same array.
            ushort[] pointIdsValue = value.PointIds;
            if (pointIdsValue != null)
            {
                writer.WritePropertyName(PropName_pointIDs);
                // The array elements are written by UInt16ArraySerializeHandler under the
                // "pointIDs" key.
                UInt16ArraySerializeHandler(writer, pointIdsValue);
            }

            string pointTypeValue = value.PointType;
            // As with PointIds, a null PointType drops the "type" key instead of writing null.
            if (pointTypeValue != null)
            {
                writer.WriteString(PropName_type, pointTypeValue);
            }

            // Int members are written as JSON numbers under their mapped names, in the same order
            // as entries 2 to 10 of the property list.
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            writer.WriteNumber(PropName_iPointTick, value.PointTick);

            // Every WriteStartObject above is matched here. An early return happens only in the
            // null case, before any object is opened.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Fetches the ReaderPoint metadata lazily. The first access asks Options for it, and the
        /// cast expects the typed JsonTypeInfo&lt;ReaderPoint&gt;. Later accesses return the cached
        /// _ReaderPoint without another lookup.
        /// </summary>
        public JsonTypeInfo<ReaderPoint> ReaderPoint
        {
            get => _ReaderPoint ??= (JsonTypeInfo<ReaderPoint>)Options.GetTypeInfo(typeof(ReaderPoint));
        }

        /// <summary>
        /// Follows the same pattern as Create_PublisherListPoint: a registered runtime converter
        /// wins, otherwise object info is built from a parameterless creator and a deferred call to
        /// ReaderPointPropInit with the captured options.
        /// </summary>
        private JsonTypeInfo<ReaderPoint> Create_ReaderPoint(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<ReaderPoint>(options, out JsonTypeInfo<ReaderPoint> jsonTypeInfo))
            {
                // SerializeHandler is null here, so writing a ReaderPoint relies on the property
                // metadata from ReaderPointPropInit rather than a direct writer.
                JsonObjectInfoValues<ReaderPoint> objectInfo = new JsonObjectInfoValues<ReaderPoint>
                {
                    ObjectCreator = static () => new ReaderPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => ReaderPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(ReaderPoint).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, [], null),
                    SerializeHandler = null
                };
                // No number handling is set on this type itself, the same as for
                // PublisherListPoint.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<ReaderPoint>(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            // Marks this context as the resolver that produced the ReaderPoint metadata before it
            // is returned to the caller.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
