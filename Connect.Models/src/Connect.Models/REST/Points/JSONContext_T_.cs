/*
 * Supplies JSON contracts for access and alarm service points in a serializer context that also
 * acts as a type-info resolver. The access point handler streams a point straight to a
 * Utf8JsonWriter. It writes each property in a fixed order and passes the integer list to a shared
 * list handler. The alarm point contract is built by Create_AlarmServicePoint, and the
 * AlarmServicePoint property fetches it through Options.GetTypeInfo and then caches it.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Connect.Models.JSONContext
{
    internal partial class PointFactoryJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Writes one access point as a flat JSON object. Key names come from the PropName_ fields,
        /// and keys appear in the order of the calls below, so reordering the calls changes the
        /// emitted JSON.
        /// </summary>
        private void AccessServicePointSerializeHandler(Utf8JsonWriter writer, global::Connect.Models.REST.Points.AccessServicePoint? value)
        {
            // A null point becomes a JSON null literal rather than an empty object, and nothing
            // else is written.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();

            // Numeric properties are written unconditionally, even when zero, so a default point
            // still yields every numeric key.
            writer.WriteNumber(PropName_statusSubscriber, value.StatusSubscriber);
            writer.WriteNumber(PropName_inputPublisher, value.InputPublisher);
            writer.WriteNumber(PropName_outputSubscriber, value.OutputSubscriber);
            writer.WriteNumber(PropName_warningSubscriber, value.WarningSubscriber);
            writer.WriteNumber(PropName_triggerPublisher, value.TriggerPublisher);
            writer.WriteNumber(PropName_conditionPublisher, value.ConditionPublisher);
            writer.WriteNumber(PropName_resetPublisher, value.ResetPublisher);
            writer.WriteNumber(PropName_doorStatusPublisher, value.DoorStatusPublisher);
            writer.WriteNumber(PropName_lockStatusPublisher, value.LockStatusPublisher);
            writer.WriteNumber(PropName_smartRelockPublisher, value.SmartRelockPublisher);
            writer.WriteNumber(PropName_smartRelockMode, value.SmartRelockMode);
            writer.WriteNumber(PropName_bitField, value.BitField);
            writer.WriteNumber(PropName_dotlSubscriber, value.DotlSubscriber);
            writer.WriteNumber(PropName_passbackDelay, value.PassbackDelay);
            writer.WriteNumber(PropName_passbackMode, value.PassbackMode);
            writer.WriteNumber(PropName_passbackForgive, value.PassbackForgive);
            writer.WriteNumber(PropName_passbackZoneIn, value.PassbackZoneIn);
            writer.WriteNumber(PropName_passbackZoneOut, value.PassbackZoneOut);

            // The getter is read once into a local. A null list drops the lockSchedule key
            // entirely instead of writing null, so the key is absent from the output.
            List<int>? lockSchedule = value.LockSchedule;
            if (lockSchedule != null)
            {
                writer.WritePropertyName(PropName_lockSchedule);
                ListInt32SerializeHandler(writer, lockSchedule);
            }

            writer.WriteNumber(PropName_privilegeSlot, value.PrivilegeSlot);
            writer.WriteNumber(PropName_firstInDelay, value.FirstInDelay);

            // Follows the same rule as the schedule: a null type string omits the type key rather
            // than emitting null.
            string? pointType = value.PointType;
            if (pointType != null)
            {
                writer.WriteString(PropName_type, pointType);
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

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public JsonTypeInfo<global::Connect.Models.REST.Points.AlarmServicePoint> AlarmServicePoint
        {
            // Fetched on first access and stored in _AlarmServicePoint, so later reads return the
            // cached instance without asking Options again. The cast relies on Options resolving
            // this type to a JsonTypeInfo of the matching generic type.
            get => _AlarmServicePoint ??= (JsonTypeInfo<global::Connect.Models.REST.Points.AlarmServicePoint>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Points.AlarmServicePoint));
        }

        private JsonTypeInfo<global::Connect.Models.REST.Points.AlarmServicePoint> Create_AlarmServicePoint(JsonSerializerOptions options)
        {
            // If the options supply a custom converter for this type, that converter's type info
            // is returned and the object contract below is not built.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Points.AlarmServicePoint>(options, out JsonTypeInfo<global::Connect.Models.REST.Points.AlarmServicePoint>? jsonTypeInfo))
            {
                // Otherwise the contract creates points through the parameterless constructor and
                // builds property metadata only when it is first needed. It serializes through
                // AlarmServicePointSerializeHandler.
                JsonObjectInfoValues<global::Connect.Models.REST.Points.AlarmServicePoint> objectInfo = new()
                {
                    ObjectCreator = () => new global::Connect.Models.REST.Points.AlarmServicePoint(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => AlarmServicePointPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = () => typeof(global::Connect.Models.REST.Points.AlarmServicePoint).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = AlarmServicePointSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                // Default number handling is strict, so numbers for this type are neither read
                // from nor written as JSON strings.
                jsonTypeInfo.NumberHandling = default;
            }

            // Set on both paths, so the returned metadata records this context as the resolver
            // that produced it.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
