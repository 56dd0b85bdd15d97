#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable IDE0059 // Variable is assigned but its value is never used

namespace Connect.Models.JSONContext
{
    using System;
    using System.Buffers;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Converters;
    using System.Text.Json.Serialization.Metadata;

    internal partial class PointFactoryJsonContext : System.Text.Json.Serialization.JsonSerializerContext, System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds the MinTermPoint type info for the given options. The PropertyMetadataInitializer
        /// lambda captures these options, so the property list is later built against them and not
        /// against the discard parameter the lambda receives.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<Connect.Models.REST.Points.MinTermPoint> Create_MinTermPoint(System.Text.Json.JsonSerializerOptions options)
        {
            // When TryGetTypeInfoForRuntimeCustomConverter returns true, its out value is used as
            // is and none of the object description below is built; only the resolver assignment
            // further down still applies.
            if (!TryGetTypeInfoForRuntimeCustomConverter<Connect.Models.REST.Points.MinTermPoint>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<Connect.Models.REST.Points.MinTermPoint> jsonTypeInfo))
            {
                // A parameterless constructor creates the instance, and properties come lazily
                // from MinTermPointPropInit. No parameterized constructor or constructor
                // parameters are involved, so deserialization creates an empty MinTermPoint and
                // assigns each property through its setter. The reflected constructor lookup runs
                // only when its attribute provider is requested, and it matches the parameterless
                // instance constructor whether that constructor is public or not.
                System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<Connect.Models.REST.Points.MinTermPoint> objectInfo = new()
                {
                    ObjectCreator = static () => new Connect.Models.REST.Points.MinTermPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => MinTermPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.MinTermPoint).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = MinTermPointSerializeHandler
                };
                // CreateObjectInfo combines the options with this description. Supplying a
                // SerializeHandler lets the serializer write instances through
                // MinTermPointSerializeHandler.
                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Sets the type's number handling to its default value, so this method adds no
                // type-level override of how numeric members are read or written.
                jsonTypeInfo.NumberHandling = default;
            }
            // This is set on both branches, so a type info that came from the runtime-converter
            // check is also marked as originating from this context before it is returned.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        
        /// <summary>
        /// Builds 13 property descriptors in a fixed order. PointIds, declared on MinTermPoint,
        /// comes first. Ten serialized BasePoint members follow, and the list ends with two
        /// BasePoint members that are always ignored. Each entry pairs the C# PropertyName with its
        /// JSON key. Its getter and setter cast the boxed object to the declaring type, and it
        /// looks up the reflected property, by name and exact type, only when its attributes are
        /// requested.
        /// </summary>
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MinTermPointPropInit(System.Text.Json.JsonSerializerOptions options)
        {
            // The array length must equal the number of slots filled below, because an unassigned
            // slot would stay null in the returned list. Adding a property means growing this size
            // and adding a matching write in MinTermPointSerializeHandler.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[13];
            
            // PointIds maps to the key "pointIDs", whose capitalization differs from the C# name.
            // The handler writes the same key through PropName_pointIDs, so a rename here must
            // also be made there.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.UInt16[]> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.MinTermPoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.MinTermPoint)obj).PointIds,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.MinTermPoint)obj).PointIds = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointIds",
                JsonPropertyName = "pointIDs",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.MinTermPoint).GetProperty("PointIds", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.UInt16[]), global::System.Array.Empty<global::System.Type>(), null)
            };
            // CreatePropertyInfo turns the values into a JsonPropertyInfo bound to these options.
            // The static getter and setter cast obj directly, so they assume the instance is a
            // MinTermPoint.
            properties[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info0);
            // Marks the array as non-nullable for both reading and writing. When the options
            // enforce nullable annotations, a null getter result or a null JSON value for this
            // property is rejected instead of passed through.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;
            // PointType is declared on BasePoint and serialized under the short key "type". Like
            // PointIds it is a reference type, so it receives the same non-nullable marks after it
            // is created.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).PointType,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).PointType = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;
            // Index and the eight int properties after it follow one pattern: a BasePoint getter
            // and setter, a JSON key that differs from the C# name in case or prefix, and no
            // nullability marks, since an int can never be null.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).Index,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).Index = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info2);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info3 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).RecordInfo = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info3);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info4 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).DeviceId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[4] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info4);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info5 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).PointId,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).PointId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[5] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info5);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info6 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).PointRefNo = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[6] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info6);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info7 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).PointDriver = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[7] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info7);
            // PointFlag, PointStatus and PointTick use keys with an "i" prefix that the C# names
            // lack. JSON input must use the prefixed spelling, such as "iPointFlag", to reach
            // these setters.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info8 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).PointFlag = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[8] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info8);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info9 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).PointStatus = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[9] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info9);
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info10 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((Connect.Models.REST.Points.BasePoint)obj).PointTick,
                Setter = static (obj, value) => ((Connect.Models.REST.Points.BasePoint)obj).PointTick = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[10] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info10);
            // Description has JsonIgnoreCondition.Always and no getter, setter or JSON name. It is
            // therefore never written, and a matching key in input does not set it. The entry
            // still stays in the list, which records the exclusion for the serializer.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info11 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[11] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info11);
            properties[11].IsGetNullable = false;
            properties[11].IsSetNullable = false;
            // IsEmpty is also always ignored. It is typed as object here, and its attribute
            // provider returns null, so no reflection lookup is made for it.
            System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<object> info12 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null
            };
            properties[12] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo(options, info12);
            // Returns the array in index order, which is the same order
            // MinTermPointSerializeHandler uses for the keys it writes.
            return properties;
        }
        
        /// <summary>
        /// Writes a MinTermPoint straight to the writer without going through the property list. It
        /// must stay in step with MinTermPointPropInit: same keys, same order and the same members
        /// left out. For example, an instance with PointIds null, PointType "AI" and every int zero
        /// produces {"type":"AI","index":0,"recordInfo":0, ... ,"iPointTick":0}, with no pointIDs
        /// key at all.
        /// </summary>
        private void MinTermPointSerializeHandler(System.Text.Json.Utf8JsonWriter writer, Connect.Models.REST.Points.MinTermPoint value)
        {
            // A null instance becomes the JSON literal null and not an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            
            writer.WriteStartObject();
            ushort[] property0 = value.PointIds;
            // A null array leaves out the pointIDs key entirely instead of writing null. A
            // non-null array, even an empty one, has its key written and its contents passed to
            // UInt16ArraySerializeHandler.
            if (property0 != null)
            {
                writer.WritePropertyName(PropName_pointIDs);
                UInt16ArraySerializeHandler(writer, property0);
            }
            // PointType follows the same rule. A null value omits the "type" key, and any other
            // string, including an empty one, is written as a JSON string.
            string property1 = value.PointType;
            if (property1 != null)
            {
                writer.WriteString(PropName_type, property1);
            }
            // The nine int members are written unconditionally, so zero values still appear in the
            // output. Their order here matches properties[2] through properties[10].
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            writer.WriteNumber(PropName_iPointTick, value.PointTick);
            // Description and IsEmpty are never written, which matches their Always ignore
            // condition in the property list.
            writer.WriteEndObject();
        }
        
        /// <summary>
        /// Exposes the OutputPoint type info so callers can pass it to serializer calls. The first
        /// read asks Options.GetTypeInfo to resolve the type and caches the cast result in
        /// _OutputPoint, and later reads return the cached value. If two threads read it for the
        /// first time at once, each may resolve and assign it.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<Connect.Models.REST.Points.OutputPoint> OutputPoint
        {
            get => _OutputPoint ?? (_OutputPoint = (System.Text.Json.Serialization.Metadata.JsonTypeInfo<Connect.Models.REST.Points.OutputPoint>)Options.GetTypeInfo(typeof(Connect.Models.REST.Points.OutputPoint)));
        }
        
        /// <summary>
        /// Builds OutputPoint's type info the same way Create_MinTermPoint does.
        /// OutputPointPropInit supplies the properties and OutputPointSerializeHandler writes
        /// instances. The property initializer lambda captures the options, so the list is built
        /// against them.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<Connect.Models.REST.Points.OutputPoint> Create_OutputPoint(System.Text.Json.JsonSerializerOptions options)
        {
            // A true result from the runtime-converter check skips the object description below
            // and keeps the info it returned.
            if (!TryGetTypeInfoForRuntimeCustomConverter<Connect.Models.REST.Points.OutputPoint>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<Connect.Models.REST.Points.OutputPoint> jsonTypeInfo))
            {
                // OutputPoint is likewise created through its parameterless constructor, with no
                // constructor parameters to bind, so every member is filled through its property
                // setter.
                System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<Connect.Models.REST.Points.OutputPoint> objectInfo = new()
                {
                    ObjectCreator = static () => new Connect.Models.REST.Points.OutputPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => OutputPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(Connect.Models.REST.Points.OutputPoint).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = OutputPointSerializeHandler
                };
                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }
            // As with MinTermPoint, the resolver assignment applies whichever branch produced the
            // info.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
