/*
 * Supplies System.Text.Json metadata for point models, so that a PointListContract or a List of
 * IBasePoint can be serialized and deserialized from precomputed type information rather than by
 * reflecting over members at run time. The output uses camel-case naming and is not indented. Each
 * point type gets a lazily cached public JsonTypeInfo property and a Create_ method that builds
 * its type info. For ScheduleManagerPoint there is also a property initializer, which lists all
 * twelve BasePoint members, and a serialize handler, which writes the ten that are not ignored
 * straight to a Utf8JsonWriter. Both Create_ methods tag what they return with this context as the
 * originating resolver. The two warning suppressions cover the whole file and are restored after
 * the namespace closes.
 */
#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.
#pragma warning disable CS0162 // Unreachable code detected
namespace Connect.Models.JSONContext
{
    /// <inheritdoc/>
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.CommonModels.PointListContract))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::System.Collections.Generic.List<global::Connect.Models.REST.Interfaces.IBasePoint>))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptions(
        PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase,
        WriteIndented = false
    )]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Text.Json.SourceGeneration", "10.0.14.17701")]
    internal partial class PointListContractJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Backing cache for the ScheduleManagerPoint property; it stays null until that property
        /// is first read.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.ScheduleManagerPoint>? _ScheduleManagerPoint;
        /// <summary>
        /// Backing cache for the SubscriberListPoint property, filled on first read in the same way
        /// as the field above.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.SubscriberListPoint>? _SubscriberListPoint;

        /// <summary>
        /// Resolves through the context's Options on first access, then returns the cached value.
        /// The cast to the generic JsonTypeInfo throws InvalidCastException if the resolved info is
        /// for a different type. If two threads read it first at the same moment, both may call
        /// Options.GetTypeInfo, and the later assignment is the one that stays.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.ScheduleManagerPoint> ScheduleManagerPoint => _ScheduleManagerPoint ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.ScheduleManagerPoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.ScheduleManagerPoint));

        /// <summary>
        /// Builds the type info for ScheduleManagerPoint from the given options. A custom converter
        /// result takes precedence over the object metadata assembled inside the if block.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.ScheduleManagerPoint> Create_ScheduleManagerPoint(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When this helper returns true, its out value is used unchanged: no object creator,
            // property list or serialize handler is attached. Only the resolver tag below is still
            // applied.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.ScheduleManagerPoint>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.ScheduleManagerPoint> jsonTypeInfo))
            {
                // ObjectCreator uses the parameterless constructor, so deserialization creates an
                // empty instance and then sets properties one by one. The initializer lambda
                // ignores its argument and captures the options passed to this method. The
                // constructor lookup includes non-public constructors and asks for an empty
                // parameter list.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Points.ScheduleManagerPoint> objectInfo = new()
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.Points.ScheduleManagerPoint(),
                    PropertyMetadataInitializer = _ => ScheduleManagerPointPropInit(options),
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.ScheduleManagerPoint).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Type.EmptyTypes, modifiers: null),
                    SerializeHandler = ScheduleManagerPointSerializeHandler
                };

                // Combines the options with the values above into the final object type info. The
                // property array is not built here; it comes from the initializer when the
                // metadata is first needed.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Points.ScheduleManagerPoint>(options, objectInfo);
                // A null value means this type sets no number handling of its own, so handling is
                // left to the options.
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            // Applied in both branches, including when a custom converter supplied the info, so
            // the result always names this context as its source.
            jsonTypeInfo.OriginatingResolver = this;
            // Neither branch returns null. The out value of the helper is used only when it
            // reported success, and the other branch assigns a new object.
            return jsonTypeInfo;
        }
        /// <summary>
        /// Builds metadata for all twelve members that ScheduleManagerPoint has through BasePoint.
        /// The array order follows the order of the infoN blocks: index 0 is PointType and index 11
        /// is IsEmpty. Indices 10 and 11 are never serialized. The serialize handler below writes
        /// the first ten keys in the same order, so any added or renamed member has to be changed
        /// in both places to keep the two paths in step.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ScheduleManagerPointPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The size must equal the number of properties[n] assignments below. With twelve
            // slots, indices 0 through 11 are filled, and any slot left unset would stay null.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[12];

            // PointType is read and written through a BasePoint cast, so the object must be a
            // BasePoint instance or the getter and setter throw InvalidCastException. Its JSON key
            // is "type", not the camel-case "pointType" that the naming policy would produce, so
            // the explicit name decides the key.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // CreatePropertyInfo<string> is paired with JsonPropertyInfoValues<string>. The
            // generic argument must match the property type, or the getter and setter delegates
            // will not fit.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            // Marks the getter as non-nullable. This takes effect only when the options enforce
            // nullable annotations; in that case writing a null PointType raises an error instead
            // of emitting a JSON null.
            properties[0].IsGetNullable = false;
            // The read-side counterpart: when annotations are enforced, a JSON null for "type" is
            // rejected rather than stored.
            properties[0].IsSetNullable = false;

            // Index is an int. The null-forgiving operator in its setter changes nothing for a
            // value type. This pattern repeats for every int member below.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).Index,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).Index = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 1 holds Index under the JSON key "index".
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

            // RecordInfo maps to "recordInfo", which matches camel-case naming.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).RecordInfo = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 2 holds RecordInfo.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info2);

            // DeviceId maps to "deviceId". No converter is set, so the default int converter from
            // the options applies.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info3 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).DeviceId = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 3 holds DeviceId.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info3);

            // PointId maps to "pointId", and its getter and setter go through a BasePoint cast
            // like the others.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info4 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointId = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 4 holds PointId.
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info4);

            // PointRefNo maps to "pointRefNo".
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info5 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointRefNo = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 5 holds PointRefNo.
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info5);

            // PointDriver maps to "pointDriver".
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info6 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointDriver = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 6 holds PointDriver.
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info6);

            // PointFlag maps to "iPointFlag", which is not the camel-case of its C# name. Renaming
            // the property will not change this key; only editing JsonPropertyName will.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info7 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointFlag = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 7 holds PointFlag.
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info7);

            // PointStatus maps to "iPointStatus", an explicit key that likewise differs from the
            // policy-derived "pointStatus".
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info8 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointStatus = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 8 holds PointStatus.
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info8);

            // PointTick maps to "iPointTick", the third member whose key carries the extra leading
            // letter.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int> info9 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointTick,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointTick = value!,
                IgnoreCondition = default(global::System.Text.Json.Serialization.JsonIgnoreCondition?),
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?),
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 9 holds PointTick, the last member that is actually serialized.
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info9);

            // Description has IgnoreCondition Always and null getter and setter delegates, so it
            // is never written or read. It stays in the array, so the metadata still records that
            // the member exists.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string> info10 = new()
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), types: global::System.Type.EmptyTypes, modifiers: null),
            };

            // Slot 10 holds the ignored Description entry.
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info10);
            // These nullability flags are set even though the property is always ignored, so they
            // have no effect on the JSON.
            properties[10].IsGetNullable = false;
            // As with the getter flag above, this has no effect while the ignore condition is
            // Always.
            properties[10].IsSetNullable = false;

            // IsEmpty is typed as object, and its attribute provider returns null, so no
            // reflection lookup is made for it. With IgnoreCondition Always it never appears in
            // the output and is never bound from input.
            global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<object> info11 = new()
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
            };

            // Slot 11 is the last one, completing the twelve entries that the array size above
            // requires.
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<object>(options, info11);

            // Returns a new array on each call. Calling this method again rebuilds every property
            // info from the given options.
            return properties;
        }
        /// <summary>
        /// Writes a ScheduleManagerPoint directly, without walking the property metadata. It emits
        /// ten name/value pairs, in the same order as indices 0 to 9 of the property array, and
        /// leaves out Description and IsEmpty.
        /// </summary>
        private void ScheduleManagerPointSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Points.ScheduleManagerPoint? value)
        {
            // A null instance becomes the JSON literal null instead of an empty object.
            if (value == null)
            {
                // Writes only the null token, with no property name; the caller is responsible for
                // any surrounding name.
                writer.WriteNullValue();
                // Returns early so that no object braces are written around the null.
                return;
            }

            // Every write from here to WriteEndObject must stay balanced, or the writer's output
            // will not be valid JSON.
            writer.WriteStartObject();

            // PointType is the only string written; all the remaining values are written as JSON
            // numbers.
            writer.WriteString(PropName_type, value.PointType);
            // Index follows "type", keeping the key order identical to the metadata array.
            writer.WriteNumber(PropName_index, value.Index);
            // RecordInfo is written as a plain integer, with no number-handling options such as
            // quoted numbers applied on this path.
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            // DeviceId goes out under "deviceId".
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            // PointId goes out under "pointId".
            writer.WriteNumber(PropName_pointId, value.PointId);
            // PointRefNo goes out under "pointRefNo".
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            // PointDriver goes out under "pointDriver".
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            // The key here is the one named iPointFlag, matching the explicit JSON name in slot 7,
            // not the C# property name.
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            // PointStatus is written under the iPointStatus key, consistent with slot 8.
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            // PointTick is written under the iPointTick key, consistent with slot 9, and is the
            // last pair.
            writer.WriteNumber(PropName_iPointTick, value.PointTick);

            // Closes the object opened above. Nothing is written for the two always-ignored
            // members.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Lazily resolves and caches the SubscriberListPoint type info through Options, with the
        /// same cast and first-access behaviour as the ScheduleManagerPoint property.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.SubscriberListPoint> SubscriberListPoint => _SubscriberListPoint ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.SubscriberListPoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.SubscriberListPoint));

        /// <summary>
        /// Builds the SubscriberListPoint type info using the same two-branch pattern as
        /// Create_ScheduleManagerPoint, but with its own property initializer and serialize
        /// handler.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.SubscriberListPoint> Create_SubscriberListPoint(global::System.Text.Json.JsonSerializerOptions options)
        {
            // As above, a successful result from this helper replaces all of the object metadata
            // set up in the block below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.SubscriberListPoint>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.SubscriberListPoint> jsonTypeInfo))
            {
                // Instances are created through the parameterless constructor. Property metadata
                // is built on demand from the captured options, and serialization can use the
                // dedicated handler.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Points.SubscriberListPoint> objectInfo = new()
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.Points.SubscriberListPoint(),
                    PropertyMetadataInitializer = _ => SubscriberListPointPropInit(options),
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.SubscriberListPoint).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Type.EmptyTypes, modifiers: null),
                    SerializeHandler = SubscriberListPointSerializeHandler
                };

                // Produces the object type info for SubscriberListPoint from the options and the
                // values just assembled.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Points.SubscriberListPoint>(options, objectInfo);
                // Leaves number handling unset at the type level, deferring to the options.
                jsonTypeInfo.NumberHandling = default(global::System.Text.Json.Serialization.JsonNumberHandling?);
            }
            // Tags the result with this context whichever branch produced it.
            jsonTypeInfo.OriginatingResolver = this;
            // Returns the tagged info; like the ScheduleManagerPoint version, it cannot be null at
            // this point.
            return jsonTypeInfo;
        }
    }
}
#pragma warning restore CS0162
#pragma warning restore CS8618
