/*
 * Supplies System.Text.Json with fixed metadata and a direct writer for point models, so they can
 * be serialized without reflecting over their members at run time. SubscriberListPointPropInit
 * describes each serializable member of SubscriberListPoint, including those it inherits from
 * BasePoint, with its JSON name and typed getter and setter. SubscriberListPointSerializeHandler
 * writes the same members straight to a Utf8JsonWriter. The property list and the writer must
 * change together. The SystemManagerPoint property resolves its type info once through Options and
 * caches it, and Create_SystemManagerPoint builds that type info unless the options already carry
 * a custom converter for the type.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.Points;

namespace Connect.Models.JSONContext
{
    internal partial class PointFactoryJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Returns one metadata entry per member, in the order the metadata-based path reads and
        /// writes them. The array holds the subclass member PointIds first, then the BasePoint
        /// members. Each entry pairs the C# property name with its JSON name and a typed getter and
        /// setter, so no reflection is needed to get or set values.
        /// </summary>
        private static JsonPropertyInfo[] SubscriberListPointPropInit(JsonSerializerOptions options)
        {
            // The size must equal the number of entries filled below, which is 13. Adding a member
            // without growing the array throws IndexOutOfRangeException, and growing it without
            // filling the slot leaves a null entry.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[13];

            // PointIds is the only member SubscriberListPoint declares itself. Its JSON name
            // "pointIDs" uses different casing from the C# name, and the fast writer below must
            // use the same spelling.
            var info0 = new JsonPropertyInfoValues<int[]?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(SubscriberListPoint),
                Converter = null,
                Getter = static obj => ((SubscriberListPoint)obj).PointIds,
                Setter = static (obj, value) => ((SubscriberListPoint)obj).PointIds = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointIds",
                JsonPropertyName = "pointIDs",
                AttributeProviderFactory = static () => typeof(SubscriberListPoint).GetProperty("PointIds", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int[]), Type.EmptyTypes, null),
            };
            // CreatePropertyInfo binds the values to these options, so the entry takes on the
            // options' naming and number settings.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            // Marks the int[] member as non-nullable for reading and writing. When the options
            // enforce nullable annotations, writing or reading a null value for it raises an error
            // instead of passing silently.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            // Declared on BasePoint and reached through a cast, so the same accessor works for any
            // subclass. The setter's null-forgiving operator only quiets the compiler; a JSON null
            // can still reach it when nullable annotations are not enforced.
            var info1 = new JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointType,
                Setter = static (obj, value) => ((BasePoint)obj).PointType = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null),
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // Value-type members such as this one need no nullability flags, because an int can
            // never be null. When the JSON lacks the property, the value stays at whatever the
            // constructor left.
            var info2 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).Index,
                Setter = static (obj, value) => ((BasePoint)obj).Index = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((BasePoint)obj).RecordInfo = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            var info4 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((BasePoint)obj).DeviceId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointId,
                Setter = static (obj, value) => ((BasePoint)obj).PointId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((BasePoint)obj).PointRefNo = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((BasePoint)obj).PointDriver = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            // This JSON name and the next two carry an "i" prefix that the C# names lack. Incoming
            // JSON must use "iPointFlag", "iPointStatus" and "iPointTick" to bind to these
            // members.
            var info8 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((BasePoint)obj).PointFlag = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            var info9 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((BasePoint)obj).PointStatus = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

            var info10 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointTick,
                Setter = static (obj, value) => ((BasePoint)obj).PointTick = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), Type.EmptyTypes, null),
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

            // Description is kept in the list only so its attributes stay reachable.
            // IgnoreCondition.Always with no getter or setter means it is never written or read,
            // so the fast writer below leaves it out too.
            var info11 = new JsonPropertyInfoValues<string>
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
                NumberHandling = default,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(string), Type.EmptyTypes, null),
            };
            // These flags sit on an ignored member, so they have no effect on output.
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);
            properties[11].IsGetNullable = false;
            properties[11].IsSetNullable = false;

            // IsEmpty is described as object, with no attribute provider and no accessors. It is
            // always ignored, so its declared type never affects the JSON.
            var info12 = new JsonPropertyInfoValues<object>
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
                NumberHandling = default,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null,
            };
            // The explicit object type argument matches info12, so the created entry is typed
            // JsonPropertyInfo for object.
            properties[12] = JsonMetadataServices.CreatePropertyInfo<object>(options, info12);

            return properties;
        }

        /// <summary>
        /// This is the fast path: it writes the members directly in a fixed order, without
        /// consulting the property array. It has to match SubscriberListPointPropInit by hand: same
        /// JSON names, same ignored members left out, PointIds written before the BasePoint
        /// members. For example, a point with PointIds null, PointType "sub" and every int at 0
        /// writes {"type":"sub","index":0,...,"iPointTick":0}.
        /// </summary>
        private void SubscriberListPointSerializeHandler(Utf8JsonWriter writer, SubscriberListPoint? value)
        {
            // A null instance becomes a JSON null literal, not an empty object, and no property is
            // written.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // The caller has positioned the writer where a value is expected, so the object opens
            // here and closes at the end.
            writer.WriteStartObject();

            // Read once into a local so the null check and the write see the same array.
            int[]? valuePointIds = value.PointIds;
            // A null array is omitted entirely rather than written as "pointIDs":null, so readers
            // must treat a missing key as null.
            if (valuePointIds != null)
            {
                // PropName_pointIDs holds the same "pointIDs" spelling as the metadata. Writing
                // the name first and then calling a separate array writer lets the array share the
                // handler used for every int[] value.
                writer.WritePropertyName(PropName_pointIDs);
                Int32ArraySerializeHandler(writer, valuePointIds);
            }
            string? valuePointType = value.PointType;
            // Like PointIds, a null PointType drops the "type" key instead of writing null.
            if (valuePointType != null)
            {
                writer.WriteString(PropName_type, valuePointType);
            }
            // The int members are always written, even when 0, because only nullable references
            // are checked for null above. Their order here fixes the key order of the output.
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            // The C# PointFlag, PointStatus and PointTick go out under their "i"-prefixed JSON
            // names, matching the metadata entries.
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            writer.WriteNumber(PropName_iPointTick, value.PointTick);

            // Closes the object opened above; a return between the two would leave the writer's
            // JSON unbalanced.
            writer.WriteEndObject();
        }

        /// <summary>
        /// The first access asks Options for the type info, which in turn can reach
        /// Create_SystemManagerPoint through this context, and stores the result in
        /// _SystemManagerPoint. Later accesses return the cached value without another lookup. The
        /// cast succeeds because the resolver returns the generic type info for the type it is
        /// asked about.
        /// </summary>
        public JsonTypeInfo<SystemManagerPoint> SystemManagerPoint
        {
            get => _SystemManagerPoint ??= (JsonTypeInfo<SystemManagerPoint>)Options.GetTypeInfo(typeof(SystemManagerPoint))!;
        }

        /// <summary>
        /// Builds the type info for SystemManagerPoint against the given options. A custom
        /// converter registered in the options for this type takes priority. Only when there is
        /// none does this build object metadata with a parameterless constructor, a deferred
        /// property list and the fast SystemManagerPointSerializeHandler writer.
        /// </summary>
        private JsonTypeInfo<SystemManagerPoint> Create_SystemManagerPoint(JsonSerializerOptions options)
        {
            // When the options hold a converter for SystemManagerPoint, the returned jsonTypeInfo
            // wraps that converter, and the metadata below is skipped entirely.
            if (!TryGetTypeInfoForRuntimeCustomConverter<SystemManagerPoint>(options, out JsonTypeInfo<SystemManagerPoint> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<SystemManagerPoint>
                {
                    ObjectCreator = static () => new SystemManagerPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => SystemManagerPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(SystemManagerPoint).GetConstructor(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, Type.EmptyTypes, null),
                    SerializeHandler = SystemManagerPointSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<SystemManagerPoint>(options, objectInfo);
                // Leaves the type's number handling at its default, so the handling configured in
                // the options applies.
                jsonTypeInfo.NumberHandling = default;
            }

            // Runs on both branches, so the type info records this context as the resolver that
            // produced it, whether it came from a custom converter or from the metadata built
            // above.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
