/*
 * Supplies System.Text.Json metadata and a direct writer for point models, so their member lists,
 * accessors and JSON names come from fixed code rather than being discovered at runtime. The
 * DeviceManagerPoint property resolves its type info once through the context's options and caches
 * it. Create_DeviceManagerPoint builds that type info, unless a converter registered in the
 * options takes precedence, and wires in a constructor, a property initializer and a serialize
 * handler. APBManagerPointPropInit describes twelve BasePoint members and maps their CLR names to
 * JSON names. APBManagerPointSerializeHandler writes those JSON names in a fixed order straight to
 * a Utf8JsonWriter.
 */
namespace Connect.Models.JSONContext
{
    using global::Connect.Models.REST.Points;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    internal partial class PointFactoryJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// The first read asks Options.GetTypeInfo for the type and stores the cast result in
        /// _DeviceManagerPoint through ??=, so later reads return the stored instance without
        /// resolving it again. The cast holds because the resolver returns the info created for
        /// exactly this type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.DeviceManagerPoint> DeviceManagerPoint => _DeviceManagerPoint ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.DeviceManagerPoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.DeviceManagerPoint));

        /// <summary>
        /// Called while resolving DeviceManagerPoint for the given options. The options passed in
        /// are captured by the property initializer lambda, so the property metadata is built
        /// against the same options that own this type info.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.DeviceManagerPoint> Create_DeviceManagerPoint(global::System.Text.Json.JsonSerializerOptions options)
        {
            // If the options carry a custom converter for DeviceManagerPoint, that converter's
            // type info is returned as is. The object description below is then skipped entirely,
            // so none of the constructor, property or handler settings apply in that case.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.DeviceManagerPoint>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.DeviceManagerPoint> jsonTypeInfo))
            {
                // Describes how to build and write a DeviceManagerPoint. There is no parameterized
                // constructor, so deserialization creates an empty instance and then assigns each
                // member through its setter.
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Points.DeviceManagerPoint>
                {
                    // Deserialization depends on this parameterless constructor; each JSON member
                    // read afterwards is applied to the new instance through the property setters.
                    ObjectCreator = () => new global::Connect.Models.REST.Points.DeviceManagerPoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => DeviceManagerPointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.DeviceManagerPoint).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = DeviceManagerPointSerializeHandler,
                };

                // Combines the options with the object description into the typed metadata
                // instance that the serializer uses for this type.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Points.DeviceManagerPoint>(options, objectInfo);
                // Null leaves number handling unset for this type, so the number handling
                // configured on the options applies instead.
                jsonTypeInfo.NumberHandling = null;
            }

            // Set on both paths, including when a runtime converter supplied the info, so the
            // returned metadata always names this context as its source resolver.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds the metadata for the twelve members read from and written to an APBManagerPoint.
        /// Every entry declares BasePoint as its owner, and the getters and setters cast the object
        /// to BasePoint. Each slot is filled in turn: PointType, the nine integer members,
        /// Description and IsEmpty.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] APBManagerPointPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The size must equal the number of entries assigned below; all twelve slots, index 0
            // through 11, are filled before the array is returned.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[12];

            // PointType is a string exposed in JSON as "type". The setter uses the null-forgiving
            // operator, so a JSON null reaches the property unchanged unless nullability is
            // enforced.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.String), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            // Creates the runtime property info for PointType from the values above, using the
            // options supplied to the method.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, info0);
            // Marks PointType as non-nullable for both reading and writing. When the options ask
            // the serializer to respect nullable annotations, a null in either direction can then
            // be rejected instead of passed through.
            properties[0]!.IsGetNullable = false;
            properties[0]!.IsSetNullable = false;

            // Index maps to "index". As an int, an absent JSON member leaves it at whatever the
            // new instance holds, and an out-of-range or non-integer number fails to convert.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).Index,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).Index = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info1);

            // RecordInfo maps to "recordInfo", with the same int accessors as Index.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).RecordInfo = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info2);

            // DeviceId maps to "deviceId".
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).DeviceId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info3);

            // PointId maps to "pointId".
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointId = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info4);

            // PointRefNo maps to "pointRefNo".
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointRefNo = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info5);

            // PointDriver maps to "pointDriver".
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointDriver = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info6);

            // The JSON name differs from the CLR name here: PointFlag reads and writes as
            // "iPointFlag", so incoming JSON that uses "PointFlag" or "pointFlag" will not bind to
            // it by this name.
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointFlag = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info7);

            // PointStatus reads and writes as "iPointStatus".
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointStatus = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info8);

            // PointTick reads and writes as "iPointTick".
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointTick,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointTick = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Int32), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info9);

            // Description is listed with no getter or setter and is always ignored. It is never
            // read from or written to JSON, but it still appears in the metadata with its CLR
            // name.
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string?>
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
                NumberHandling = null,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.String), types: global::System.Array.Empty<global::System.Type>(), modifiers: null),
            };
            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, info10);
            // Description is marked non-nullable like PointType, although the Always ignore
            // condition keeps it out of JSON in both directions.
            properties[10]!.IsGetNullable = false;
            properties[10]!.IsSetNullable = false;

            // IsEmpty is always ignored and is typed as object with no accessors. Its attribute
            // provider returns null, so no reflection lookup happens for it.
            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<object?>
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
                NumberHandling = null,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null,
            };
            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<object>(options, info11);

            // Both the slower metadata path and any contract customization rely on this array. The
            // serialize handler below must emit the same JSON names for the two paths to agree.
            return properties;
        }
        /// <summary>
        /// Writes an APBManagerPoint as a JSON object in one fixed member order. It writes only the
        /// members that are not ignored, so Description and IsEmpty never appear in the output.
        /// </summary>
        private void APBManagerPointSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Points.APBManagerPoint? value)
        {
            // A null reference becomes the JSON literal null rather than an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            var __value_PointType = value.PointType;
            // A null PointType is left out of the object rather than written as "type": null.
            // Example: PointType null and Index 3 with the other members at 0 gives
            // {"index":3,"recordInfo":0,"deviceId":0,"pointId":0,"pointRefNo":0,"pointDriver":0,"iPointFlag":0,"iPointStatus":0,"iPointTick":0}.
            if (__value_PointType != null)
            {
                writer.WriteString(PropName_type, __value_PointType);
            }

            // The integer members have no null case and are written unconditionally, including
            // zeros, in the same order as the metadata array.
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            // These three keep the "i"-prefixed JSON names that the metadata array declares for
            // PointFlag, PointStatus and PointTick.
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            writer.WriteNumber(PropName_iPointTick, value.PointTick);

            // Closes the object opened above. Every path that reaches WriteStartObject also
            // reaches this call, so the writer's depth stays balanced.
            writer.WriteEndObject();
        }
    }
}
