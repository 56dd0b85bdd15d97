/*
 * Supplies System.Text.Json metadata for point models so they can be serialized without
 * discovering members by reflection. SystemManagerPointPropInit builds the property table for
 * SystemManagerPoint from members declared on BasePoint. SystemManagerPointSerializeHandler writes
 * the same fields straight to a Utf8JsonWriter, so its JSON names must stay in step with that
 * table. The TamperPoint property asks Options for TamperPoint metadata on first use and caches it
 * in _TamperPoint. Create_TamperPoint builds that metadata, but a runtime custom converter
 * registered for TamperPoint takes its place.
 */
namespace Connect.Models.JSONContext
{
    internal partial class PointFactoryJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        /// <summary>
        /// Every entry names BasePoint as its declaring type and casts to BasePoint in its
        /// accessors, so SystemManagerPoint gets its whole contract from the inherited members. Two
        /// of the twelve entries are excluded from JSON.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] SystemManagerPointPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The size must equal the number of slots filled below (0 through 11). Adding a member
            // without growing the array throws IndexOutOfRangeException, and growing it without
            // filling the new slot leaves a null entry.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[12];

            // PointType is the only member that goes out under a name unlike its own: it maps to
            // "type". Its getter and setter are static lambdas that cast obj to BasePoint, so
            // runtime access needs no reflection; `value!` only silences the nullable warning.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info0 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                // AttributeProviderFactory, further down, finds PointType by name, return type
                // string and any visibility. Renaming the property or changing its type makes that
                // lookup return null.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            });
            // The getter and setter are marked non-nullable. When the options respect nullable
            // annotations, a null PointType is rejected rather than written or read.
            __info0.IsGetNullable = false;
            __info0.IsSetNullable = false;
            // The slot index fixes where each member sits in the table handed to the metadata
            // system.
            properties[0] = __info0;

            // Index is an int, so unlike the string members it has no nullability flags. JSON
            // "index" binds to it.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info1 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).Index,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).Index = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 1 holds Index.
            properties[1] = __info1;

            // RecordInfo binds to "recordInfo", which is the camel-cased CLR name.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info2 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).RecordInfo = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 2 holds RecordInfo.
            properties[2] = __info2;

            // DeviceId binds to "deviceId". It is a plain int, so a JSON number too large for
            // Int32 fails to read.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info3 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).DeviceId = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 3 holds DeviceId.
            properties[3] = __info3;

            // PointId binds to "pointId".
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info4 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointId = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 4 holds PointId.
            properties[4] = __info4;

            // PointRefNo binds to "pointRefNo".
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info5 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointRefNo = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 5 holds PointRefNo.
            properties[5] = __info5;

            // PointDriver binds to "pointDriver". Despite the name, it is an int.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info6 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointDriver = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 6 holds PointDriver.
            properties[6] = __info6;

            // PointFlag goes on the wire as "iPointFlag", with an extra "i" prefix. A payload key
            // "pointFlag" therefore does not bind, even with case-insensitive matching, and the
            // property keeps its default of 0.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info7 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointFlag = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 7 holds PointFlag.
            properties[7] = __info7;

            // PointStatus uses the same "i" prefix, so JSON "iPointStatus" binds to it.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info8 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointStatus = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 8 holds PointStatus.
            properties[8] = __info8;

            // PointTick maps to "iPointTick". It is the last member the serialize handler writes.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info9 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointTick,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointTick = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            });
            // Slot 9 holds PointTick, the last member that actually reaches JSON.
            properties[9] = __info9;

            // Description has IgnoreCondition Always and no getter or setter, so it is never read
            // from or written to JSON. It stays in the table so the member is still known, along
            // with its attribute lookup.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info10 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            });
            // These flags matter little here, because the ignore condition stops the property from
            // ever being touched.
            __info10.IsGetNullable = false;
            __info10.IsSetNullable = false;
            // Slot 10 holds the ignored Description.
            properties[10] = __info10;

            // IsEmpty is typed as object? with a factory that returns null, so no attribute lookup
            // happens for it. Like Description, it is always ignored and never appears in output.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo __info11 = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<object?>(options, new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<object?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null,
            });
            // Slot 11 completes the 12 entries that the array was sized for.
            properties[11] = __info11;

            // The caller receives the filled array and owns it from here.
            return properties;
        }

        /// <summary>
        /// This fast path writes JSON directly and does not consult the property table above. Any
        /// name or member change made there has to be repeated here by hand.
        /// </summary>
        private void SystemManagerPointSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Points.SystemManagerPoint? value)
        {
            // A null SystemManagerPoint becomes the JSON literal null instead of an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Members are written in a fixed order: type, index, recordInfo, deviceId, pointId,
            // pointRefNo, pointDriver, iPointFlag, iPointStatus, iPointTick.
            writer.WriteStartObject();

            {
                // PointType is read into a local once, so the null check and the write see the
                // same value.
                string? __value_PointType = value.PointType;
                // A null PointType leaves out the "type" key entirely, with no null written. For
                // example, a point with PointType null and Index 3 starts as {"index":3,...}.
                if (__value_PointType != null)
                {
                    writer.WriteString(PropName_type, __value_PointType);
                }
            }

            // Numeric members are always written, zero included. A default point therefore still
            // emits "index":0 and every other number. The PropName_ names must match the
            // JsonPropertyName values in the table.
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            // PointFlag is written under "iPointFlag", matching the prefixed name in slot 7, so
            // the result can be read back.
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            // Description and IsEmpty are not written, which matches their Always ignore condition
            // in the table.
            writer.WriteNumber(PropName_iPointTick, value.PointTick);

            // This closes the object opened by WriteStartObject; the writer needs the calls
            // balanced.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for type <see cref="global::Connect.Models.REST.Points.TamperPoint"/>.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.TamperPoint> TamperPoint
        {
            // `??=` stores the first result in _TamperPoint and reuses it after that. Two threads
            // reading this at the same time may both call GetTypeInfo, and the later assignment
            // replaces the earlier one.
            get => _TamperPoint ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.TamperPoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.TamperPoint));
        }

        /// <summary>
        /// A custom converter for TamperPoint takes priority. If the options supply one, its type
        /// info is returned unchanged apart from OriginatingResolver, and the object metadata below
        /// is never built.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.TamperPoint> Create_TamperPoint(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.TamperPoint>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.TamperPoint> jsonTypeInfo))
            {
                // The library calls PropertyMetadataInitializer lazily, so TamperPointPropInit
                // runs only when the properties are first needed. It captures the options passed
                // to this method.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Points.TamperPoint> objectInfo = new()
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.Points.TamperPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => TamperPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.TamperPoint).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = TamperPointSerializeHandler
                };

                // CreateObjectInfo combines the creator, the property initializer and the
                // fast-path handler into the type info for these options.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Points.TamperPoint>(options, objectInfo);
                // A null NumberHandling means TamperPoint sets no override of its own, so number
                // handling comes from the options.
                jsonTypeInfo.NumberHandling = null;
            }

            // OriginatingResolver is set on both paths, custom converter or not, so the returned
            // info always records this context as the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            // The caller, normally the TamperPoint getter through Options.GetTypeInfo, caches what
            // is returned here.
            return jsonTypeInfo;
        }
    }
}
