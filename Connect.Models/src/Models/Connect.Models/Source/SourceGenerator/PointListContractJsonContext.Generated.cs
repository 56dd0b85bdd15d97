/*
 * Supplies System.Text.Json contract metadata for point models, so the serializer reads and writes
 * them through fixed accessor delegates. IBasePointPropInit describes the twelve members of the
 * IBasePoint interface. Ten of them are read and written through casts to the interface, and two,
 * Description and IsEmpty, are always ignored. The AccessServicePoint property hands out a cached
 * JsonTypeInfo obtained from the context's Options. Create_AccessServicePoint builds that info on
 * request, and a custom converter registered in the options takes precedence over the object
 * description. On both paths the result is stamped with this context as its originating resolver.
 */
namespace Connect.Models.JSONContext
{
    using System;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    internal partial class PointListContractJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Builds the per-property metadata for IBasePoint against the given options. Each entry's
        /// getter and setter cast the incoming object to IBasePoint, so any instance handled
        /// through this metadata must implement that interface, or the cast throws
        /// InvalidCastException. The array order is the order in which the properties are
        /// registered, and by default the order in which they are written.
        /// </summary>
        private static JsonPropertyInfo[] IBasePointPropInit(JsonSerializerOptions options)
        {
            // Sized to exactly twelve slots, one per entry filled below; adding an IBasePoint
            // member here means raising this count, or the new index falls outside the array.
            var properties = new JsonPropertyInfo[12];
            // PointType is the only string member that is actually serialized. JsonPropertyName is
            // null, so the JSON name is the CLR name passed through the options' naming policy.
            // With no policy it is written as "PointType", and with a camel-case policy as
            // "pointType".
            properties[0] = JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, new JsonPropertyInfoValues<global::System.String>
            {
                // The attribute factory for this entry looks the property up only when attributes
                // are requested. It matches by name, by return type and by an empty
                // index-parameter list, using both public and non-public instance binding flags.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointType,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointType = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointType",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            // Marks PointType as non-nullable for reading and writing, so when the options respect
            // nullable annotations, a null on write or a JSON null on read is rejected. The
            // setter's null-forgiving operator only silences the compiler and adds no runtime
            // check.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            // Index and the eight int members after it share one shape: a value-type property with
            // no converter override and NumberHandling null, so the number format follows the
            // options. Example: an Index of 5 is written as "Index":5, and reading "Index":"5"
            // fails unless the options allow reading numbers from strings.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                // No nullability flags are set after this entry, since an Int32 can never hold
                // null.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).Index,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).Index = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Index",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            // RecordInfo, like every int here, passes through as a raw integer; this metadata does
            // no bit or flag decoding.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).RecordInfo = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RecordInfo",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            // DeviceId is read and written through the interface cast, so a concrete type that
            // implements the member explicitly is still reached, because the call goes through
            // IBasePoint rather than the class.
            properties[3] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).DeviceId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeviceId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            // The getter and setter lambdas are static and capture nothing, so the same delegates
            // serve every options instance and no per-call reflection is involved.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            properties[5] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointRefNo = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointRefNo",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            // PointDriver, PointFlag and PointStatus follow the same int pattern. Changing one of
            // their types in IBasePoint also requires changing the generic argument and the typeof
            // in its attribute lookup, or GetProperty finds no match and returns null.
            properties[6] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointDriver = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointDriver",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            properties[7] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointFlag = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointFlag",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            properties[8] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointStatus = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointStatus",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            // PointTick is the last member carried in JSON; the two entries after it never appear
            // in output.
            properties[9] = JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, new JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointTick,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Interfaces.IBasePoint)obj).PointTick = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointTick",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            // Description is kept in the contract, but with IgnoreCondition Always and no getter
            // or setter. It is never written, and a "Description" key in incoming JSON is not
            // assigned to the object.
            properties[10] = JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, new JsonPropertyInfoValues<global::System.String>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Interfaces.IBasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), modifiers: null),
            });
            // These flags are set even though the member is ignored; they do not change the
            // output, since the member never takes part in reading or writing.
            properties[10].IsGetNullable = false;
            properties[10].IsSetNullable = false;
            // IsEmpty is registered with an Object type and an attribute factory that returns
            // null, so none of its attributes can be inspected. Like Description, it is always
            // ignored and carries no accessors.
            properties[11] = JsonMetadataServices.CreatePropertyInfo<global::System.Object>(options, new JsonPropertyInfoValues<global::System.Object>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.Interfaces.IBasePoint),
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
            // Every slot from 0 through 11 has been assigned by this point, so callers never see a
            // null entry.
            return properties;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::Connect.Models.REST.Points.AccessServicePoint> AccessServicePoint
        {
            // Resolves on first access through Options.GetTypeInfo, which goes through the
            // options' resolver chain, and caches the result in _AccessServicePoint. Later reads
            // return the cached instance without touching the options. The cast assumes the
            // resolver returns a JsonTypeInfo for exactly AccessServicePoint.
            get => _AccessServicePoint ??= (JsonTypeInfo<global::Connect.Models.REST.Points.AccessServicePoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.AccessServicePoint));
        }

        /// <summary>
        /// Builds the AccessServicePoint contract for the given options, which may differ from the
        /// context's own Options when this context acts as a resolver for other options.
        /// </summary>
        private JsonTypeInfo<global::Connect.Models.REST.Points.AccessServicePoint> Create_AccessServicePoint(JsonSerializerOptions options)
        {
            // If the options hold a custom converter for AccessServicePoint, this call yields type
            // info built around that converter. The whole object description below is then
            // skipped, so the converter alone decides the JSON shape.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.AccessServicePoint>(options, out JsonTypeInfo<global::Connect.Models.REST.Points.AccessServicePoint> jsonTypeInfo))
            {
                // Describes AccessServicePoint as a plain object. Instances come from its
                // parameterless constructor and properties are then set one by one, since no
                // parameterized constructor creator or constructor-parameter metadata is given.
                // Property metadata is produced lazily by AccessServicePointPropInit, using the
                // options captured here rather than the initializer's own argument.
                // AccessServicePointSerializeHandler is supplied as a fast path the serializer may
                // use for writing instead of the per-property metadata.
                JsonObjectInfoValues<global::Connect.Models.REST.Points.AccessServicePoint> objectInfo = new()
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.Points.AccessServicePoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AccessServicePointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.AccessServicePoint).GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = AccessServicePointSerializeHandler
                };

                // Creates the metadata against the same options the property initializer uses, so
                // both agree on naming and number settings.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Points.AccessServicePoint>(options, objectInfo);
                // Sets no type-level number handling, so numbers follow the options or any
                // per-property setting.
                jsonTypeInfo.NumberHandling = default;
            }

            // Runs on both the converter path and the object path, tying the returned info to this
            // context as the resolver that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
