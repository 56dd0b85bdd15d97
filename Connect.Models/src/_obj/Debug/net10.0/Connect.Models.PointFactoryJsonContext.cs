/*
 * Turns the point models into JSON using System.Text.Json metadata. InputPointSerializeHandler and
 * MaxTermPointSerializeHandler write each object field by field with the PropName_ names, in a
 * fixed order. The MaxTermPoint and MinTermPoint properties each get their JsonTypeInfo from
 * Options on first access and keep it in a backing field. Create_MaxTermPoint builds the
 * MaxTermPoint metadata, and that metadata holds three things: a parameterless creator, a deferred
 * call to MaxTermPointPropInit for the per-property descriptions, and MaxTermPointSerializeHandler
 * as the direct write path. The property table and the handler list the serialized members in the
 * same order, so a change to one should be mirrored in the other.
 */
#nullable enable
#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable CS8602 // Possible null deref on the left hand side
#pragma warning disable CS8714 // Nullability of type argument doesn't match 'notnull' constraint
#pragma warning disable SYSLIB1220 // Single value tuple element name used
namespace Connect.Models.JSONContext
{
    internal partial class PointFactoryJsonContext
    {
        /// <summary>
        /// Writes one InputPoint as a JSON object. Its own input and inactivity fields come first,
        /// then the fields shared with the other point types.
        /// </summary>
        private void InputPointSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Points.InputPoint? value)
        {
            // A null reference is written as the JSON literal null, not as an empty object, so a
            // caller serializing a list with null entries gets null in those slots.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Every numeric field below is written on every call, whatever its value: a zero
            // threshold still appears as 0 and is not skipped.
            writer.WriteStartObject();
            // Each WriteNumber pairs a PropName_ value with the matching model property. Renaming
            // a JSON key therefore means changing the PropName_ value, not this call.
            writer.WriteNumber(PropName_inputSubscriberList, value.InputSubscriberList);
            writer.WriteNumber(PropName_inputOperationMode, value.InputOperationMode);
            writer.WriteNumber(PropName_inputShortThreshold, value.InputShortThreshold);
            writer.WriteNumber(PropName_inputOneRThreshold, value.InputOneRThreshold);
            writer.WriteNumber(PropName_inputTwoRThreshold, value.InputTwoRThreshold);
            writer.WriteNumber(PropName_inputOpenThreshold, value.InputOpenThreshold);
            writer.WriteNumber(PropName_inputPointNo, value.InputPointNo);
            writer.WriteNumber(PropName_inputResponseTime, value.InputResponseTime);
            writer.WriteNumber(PropName_inputHoldTime, value.InputHoldTime);
            // The two inactivity fields come after the input-specific ones and before the type
            // tag, and they keep that place in the output order.
            writer.WriteNumber(PropName_inactivityReportDelay, value.InactivityReportDelay);
            writer.WriteNumber(PropName_inactivityReportPrescaler, value.InactivityReportPrescaler);
            // The pattern match only succeeds for a non-null string, so a point with no PointType
            // gets no "type" key at all rather than "type": null.
            if (value.PointType is string __PointType)
            {
                writer.WriteString(PropName_type, __PointType);
            }
            // From here on the shared point fields follow, in the same order and with the same
            // keys that MaxTermPointSerializeHandler uses. Readers that depend on key order see
            // both types alike.
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            // The CLR property PointFlag goes out under the key named by PropName_iPointFlag. The
            // MaxTermPoint metadata below maps the same property to "iPointFlag", so the JSON key
            // and the CLR name differ on purpose.
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            writer.WriteNumber(PropName_iPointTick, value.PointTick);
            writer.WriteEndObject();
        }
        /// <summary>
        /// Gives callers the MaxTermPoint metadata for typed serializer calls.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.MaxTermPoint> MaxTermPoint
        {
            // The ??= assignment asks Options only while the backing field is null and then reuses
            // the stored result. The cast throws InvalidCastException if Options returns metadata
            // for some other type.
            get => _MaxTermPoint ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.MaxTermPoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.MaxTermPoint));
        }
        /// <summary>
        /// Builds the MaxTermPoint metadata for the given options. It uses a runtime-supplied
        /// instance when the helper reports one; otherwise it constructs an object description.
        /// </summary>
        private System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.MaxTermPoint> Create_MaxTermPoint(System.Text.Json.JsonSerializerOptions options)
        {
            // When the helper returns false, jsonTypeInfo still has to be assigned, and the block
            // below does that. When it returns true, only the resolver is stamped further down.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.MaxTermPoint>(options, out System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.MaxTermPoint> jsonTypeInfo))
            {
                // CreateObjectInfo takes the creator, the deferred property initializer and the
                // write handler together. The options instance passed here is the one the property
                // initializer captures.
                jsonTypeInfo = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Points.MaxTermPoint>(options, new System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Points.MaxTermPoint>
                {
                    // Deserialization makes each instance through this parameterless constructor
                    // and then fills it through the property setters in the table.
                    ObjectCreator = static () => new global::Connect.Models.REST.Points.MaxTermPoint(),
                    PropertyMetadataInitializer = _ => MaxTermPointPropInit(options),
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.MaxTermPoint).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, types: System.Array.Empty<System.Type>(), modifiers: null),
                    SerializeHandler = MaxTermPointSerializeHandler
                });
                // The default JsonNumberHandling is Strict, so numbers must be JSON numeric
                // tokens; quoted numbers such as "5" are not accepted for the int fields.
                jsonTypeInfo.NumberHandling = default;
            }

            // Records this context as the resolver that produced the metadata, on both the
            // runtime-supplied path and the built path.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Describes each MaxTermPoint member for the serializer: its CLR name, its JSON name, how
        /// to get and set it, and whether it is ignored.
        /// </summary>
        private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MaxTermPointPropInit(System.Text.Json.JsonSerializerOptions options)
        {
            // There are 13 entries. Slot 0 is PointIds, declared on MaxTermPoint. Slots 1 to 10
            // are the BasePoint fields that are serialized. Slots 11 and 12 are BasePoint members
            // that are always ignored. Adding a member means growing this array and adding a slot.
            var properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[13];
            // The getter and setter cast the object to MaxTermPoint and read or assign the array
            // by reference, with no element-by-element copy.
            properties[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<ushort[]>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.MaxTermPoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.MaxTermPoint)obj).PointIds,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.MaxTermPoint)obj).PointIds = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointIds",
                JsonPropertyName = "pointIds",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.MaxTermPoint).GetProperty("PointIds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(ushort[]), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            // Marks PointIds as non-nullable for reading and writing. When the options respect
            // nullable annotations, a null value is rejected instead of accepted.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;
            // PointType lives on BasePoint, and its JSON key is "type", the same key the serialize
            // handlers use.
            properties[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointType", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            // Like PointIds, PointType is flagged non-nullable in both directions, so under
            // nullable-aware options a JSON null for "type" is rejected.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;
            // The int members have no nullability flags because a value type can never hold null.
            properties[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Index", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            // The remaining BasePoint ints follow the same shape; only the CLR name, the JSON name
            // and the accessor lambdas change from slot to slot.
            properties[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("RecordInfo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            properties[4] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("DeviceId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            properties[5] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            properties[6] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointRefNo", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            properties[7] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointDriver", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            // PointFlag is read and written under the key "iPointFlag". A payload that uses
            // "pointFlag" will not bind to this property.
            properties[8] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointFlag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            // PointStatus is likewise mapped to "iPointStatus" and not to its camel-cased CLR
            // name.
            properties[9] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointStatus", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            // PointTick is the last serialized member; its key "iPointTick" matches
            // PropName_iPointTick, which the handler writes last.
            properties[10] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, new()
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
                NumberHandling = default,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointTick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(int), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            // Description has no getter, no setter and no JSON name, and its ignore condition is
            // Always. It is never written and never filled from JSON, and it appears here only so
            // the type's member list is complete.
            properties[11] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Description", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, binder: null, returnType: typeof(string), types: System.Array.Empty<System.Type>(), modifiers: null)
            });
            // These flags have no effect on reading or writing while the property is always
            // ignored.
            properties[11].IsGetNullable = false;
            properties[11].IsSetNullable = false;
            // IsEmpty is also always ignored. It is described as object, and its attribute factory
            // returns null, so no reflection lookup is made for it.
            properties[12] = System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<object>(options, new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null
            });
            // The array is returned in slot order, and that order matches the key order
            // MaxTermPointSerializeHandler writes.
            return properties;
        }
        /// <summary>
        /// Writes one MaxTermPoint directly. The PointIds array comes first, then the shared point
        /// fields.
        /// </summary>
        private void MaxTermPointSerializeHandler(System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Points.MaxTermPoint? value)
        {
            // A null MaxTermPoint becomes the JSON literal null, and the method returns before any
            // property is written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            // The array is read into a local once, so the null check and the write below use the
            // same reference.
            ushort[]? __value_PointIds = value.PointIds;
            // A null array is left out entirely rather than written as "pointIds": null. An empty
            // array still passes this check and is written.
            if (__value_PointIds != null)
            {
                writer.WritePropertyName(PropName_pointIds);
                // The property name is written first, and then the array handler writes the
                // element values at the writer's current position.
                this.UInt16ArraySerializeHandler(writer, __value_PointIds);
            }
            // As in the InputPoint handler, "type" is written only when PointType holds a non-null
            // string.
            if (value.PointType is string __PointType)
            {
                writer.WriteString(PropName_type, __PointType);
            }
            // Every BasePoint int is written unconditionally, so default zeros appear in the
            // output as 0.
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            writer.WriteNumber(PropName_iPointTick, value.PointTick);
            // Closes the object opened above. Each early return happens before WriteStartObject,
            // so a start is always matched by this end.
            writer.WriteEndObject();
        }
        /// <summary>
        /// Gives callers the MinTermPoint metadata, resolved and cached in the same way as
        /// MaxTermPoint.
        /// </summary>
        public System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.MinTermPoint> MinTermPoint
        {
            // The first access asks Options and stores the result in _MinTermPoint, and later
            // accesses return the stored instance.
            get => _MinTermPoint ??= (System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.MinTermPoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.MinTermPoint));
        }
    }
}
#pragma warning restore SYSLIB1220 // Single value tuple element name used
#pragma warning restore CS8714 // Nullability of type argument doesn't match 'notnull' constraint
#pragma warning restore CS8602 // Possible null deref on the left hand side
#pragma warning restore CS0219 // Variable is assigned but its value is never used
#pragma warning restore CS0162 // Unreachable code
#nullable restore
