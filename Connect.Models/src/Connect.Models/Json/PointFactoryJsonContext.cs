/*
 * Supplies System.Text.Json metadata and hand-written writers for point models, so they serialize
 * without reflection-based contract discovery. Each type's metadata is built on demand by a
 * Create_ method, cached in a lazily filled property and tagged with this context as its resolver.
 * The elevator point writer emits properties one by one and passes its list fields to shared list
 * writers. JSON keys come from PropName_ constants rather than from member names.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Runtime.CompilerServices;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;
namespace Connect.Models.JSONContext
{
    internal partial class PointFactoryJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private void ElevatorPointSerializeHandler(Utf8JsonWriter writer, global::Connect.Models.REST.Points.Pseudo.ElevatorPoint? value)
        {
            // A null point becomes a JSON null rather than an empty object, and the early return
            // keeps WriteStartObject from running.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }
            writer.WriteStartObject();
            // Each list is read once into a local, so the null check and the write see the same
            // reference. A null list leaves the property out entirely instead of writing null.
            global::System.Collections.Generic.List<global::System.UInt16> valueActivationSchedule = value.ActivationSchedule;
            if (valueActivationSchedule != null)
            {
                writer.WritePropertyName(PropName_activationSchedule);
                ListUInt16SerializeHandler(writer, valueActivationSchedule);
            }
            global::System.Collections.Generic.List<global::System.Byte> valueFloorActivationSchedule = value.FloorActivationSchedule;
            if (valueFloorActivationSchedule != null)
            {
                writer.WritePropertyName(PropName_floorActivationSchedule);
                ListByteSerializeHandler(writer, valueFloorActivationSchedule);
            }
            global::System.Collections.Generic.List<global::System.Byte> valueFloorEnableMask = value.FloorEnableMask;
            if (valueFloorEnableMask != null)
            {
                writer.WritePropertyName(PropName_floorEnableMask);
                ListByteSerializeHandler(writer, valueFloorEnableMask);
            }
            // FloorActivationTime is cast to int before writing, so it is always emitted as a
            // plain JSON integer.
            writer.WriteNumber(PropName_floorActivationTime, (int)value.FloorActivationTime);
            // PointType is written under the type key only when it is non-null. The numeric fields
            // below are always written, even when zero.
            string? valuePointType = value.PointType;
            if (valuePointType != null)
            {
                writer.WriteString(PropName_type, valuePointType);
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
        public JsonTypeInfo<global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint> EquipmentServicePoint
        {
            // The first call resolves the metadata through Options and stores it. Later calls
            // return the stored instance without another lookup.
            get { return _EquipmentServicePoint ??= (JsonTypeInfo<global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint)); }
        }
        private JsonTypeInfo<global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint> Create_EquipmentServicePoint(JsonSerializerOptions options)
        {
            // If the options hold a custom converter for this type, that converter's metadata is
            // used and the object contract below is skipped.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint>(options, out JsonTypeInfo<global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint>? jsonTypeInfo))
            {
                JsonObjectInfoValues<global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint> objectInfo = new JsonObjectInfoValues<global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint>
                {
                    // Deserialization creates the object with the parameterless constructor and
                    // then sets the properties described by EquipmentServicePointPropInit.
                    ObjectCreator = () => new global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => EquipmentServicePointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = EquipmentServicePointSerializeHandler
                };
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Points.Pseudo.EquipmentServicePoint>(options, objectInfo);
                // A null NumberHandling sets no per-type override, so number handling falls back
                // to the options.
                jsonTypeInfo.NumberHandling = null;
            }
            // This is set in both branches, so even converter-based metadata records this context
            // as its source.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
