/*
 * Describes how an elevator point is turned into JSON and back with System.Text.Json, and caches
 * the type metadata for EquipmentServicePoint. ElevatorPointPropInit returns metadata for sixteen
 * properties: four declared on ElevatorPoint, then twelve inherited from BasePoint.
 * ElevatorPointSerializeHandler writes an ElevatorPoint straight to a Utf8JsonWriter in the same
 * order, with no per-property metadata lookups. It emits fourteen members, which are exactly the
 * entries in the array that are not ignored. A property added to or renamed on the model therefore
 * has to be changed in both places, or serialized output and metadata-driven reading will
 * disagree.
 */
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Logical;
using Connect.Models.REST.Points.Pseudo;
using Connect.Models.REST.Points.Support;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Connect.Models.JSONContext;

internal partial class PointListContractJsonContext
{
    /// <summary>
    /// The first read asks the context's Options for the EquipmentServicePoint type info and stores
    /// it in _EquipmentServicePoint. Later reads return the stored instance without another lookup.
    /// </summary>
    public System.Text.Json.Serialization.Metadata.JsonTypeInfo<EquipmentServicePoint> EquipmentServicePoint {
        // GetTypeInfo returns the non-generic JsonTypeInfo, so the cast to the generic form is
        // needed. It succeeds because the object was requested for exactly
        // typeof(EquipmentServicePoint).
        get => _EquipmentServicePoint ?? (_EquipmentServicePoint = 
            (System.Text.Json.Serialization.Metadata.JsonTypeInfo<EquipmentServicePoint>)
            Options.GetTypeInfo(typeof(EquipmentServicePoint)));
    }

    /// <summary>
    /// Builds the property list that the serializer uses for ElevatorPoint. The order of the slots
    /// is the order members are listed, so ElevatorPoint's own four come before the BasePoint
    /// members. It is called with the options the metadata belongs to. Each JsonPropertyInfo is
    /// created against those options, so the result is tied to that options instance.
    /// </summary>
    private static System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] ElevatorPointPropInit(
        System.Text.Json.JsonSerializerOptions options)
    {
        // The size must equal the number of slots filled below, which is sixteen. Adding a
        // property means growing this array, or an index will be out of range; shrinking it
        // without removing a slot fails the same way.
        var properties = new System.Text.Json.Serialization.Metadata.JsonPropertyInfo[16];


        // The infoN variable names do not follow slot order; only the index written into
        // properties decides position. Here info2 fills slot 0.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Collections.Generic.List<ushort>>
        info2 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ElevatorPoint),
            Converter = null,
            Getter = static obj => ((ElevatorPoint)obj).ActivationSchedule,
            Setter = static (obj, value) => ((ElevatorPoint)obj).ActivationSchedule = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "ActivationSchedule",
            JsonPropertyName = "activationSchedule",
            AttributeProviderFactory = static () => typeof(ElevatorPoint)
                .GetProperty("ActivationSchedule",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Collections.Generic.List<ushort>),
                System.Type.EmptyTypes, null)
        };
        // Declaring type, getter, setter and names are all taken from info2. The C# name
        // ActivationSchedule maps to the camel-case JSON name activationSchedule.
        properties[0] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<List<ushort>>(
                options, info2);
        // Marking the getter and setter as non-nullable only has an effect when the options
        // respect nullable annotations. In that case, writing or reading a null activationSchedule
        // raises an error instead of passing null through.
        properties[0].IsGetNullable = false;
        // The setter side of the same rule means that JSON null for activationSchedule is rejected
        // under those options.
        properties[0].IsSetNullable = false;

        // FloorActivationSchedule is a List<byte>, read and written through the converter that the
        // options supply for that list type.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Collections.Generic.List<byte>>
        info1 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ElevatorPoint),
            Converter = null,
            Getter = static obj => ((ElevatorPoint)obj).FloorActivationSchedule,
            Setter = static (obj, value) => ((ElevatorPoint)obj).FloorActivationSchedule = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "FloorActivationSchedule",
            JsonPropertyName = "floorActivationSchedule",
            AttributeProviderFactory = static () => typeof(ElevatorPoint)
                .GetProperty("FloorActivationSchedule",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Collections.Generic.List<byte>),
                System.Type.EmptyTypes, null)
        };
        // Slot 1 keeps floorActivationSchedule second in the member order.
        properties[1] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<List<byte>>(
                options, info1);
        // As with slot 0, a null floorActivationSchedule is refused only when the options enforce
        // nullable annotations.
        properties[1].IsGetNullable = false;
        properties[1].IsSetNullable = false;

        // FloorEnableMask has the same list type and the same setup as FloorActivationSchedule;
        // only the names and accessors differ.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Collections.Generic.List<byte>>
        info0 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ElevatorPoint),
            Converter = null,
            Getter = static obj => ((ElevatorPoint)obj).FloorEnableMask,
            Setter = static (obj, value) => ((ElevatorPoint)obj).FloorEnableMask = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "FloorEnableMask",
            JsonPropertyName = "floorEnableMask",
            AttributeProviderFactory = static () => typeof(ElevatorPoint)
                .GetProperty("FloorEnableMask",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Collections.Generic.List<byte>),
                System.Type.EmptyTypes, null)
        };
        // Slot 2 holds floorEnableMask.
        properties[2] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<List<byte>>(
                options, info0);
        // The list properties are the only ones here marked non-nullable besides the two strings.
        properties[2].IsGetNullable = false;
        properties[2].IsSetNullable = false;

        // FloorActivationTime is a ushort, so its JSON value can only be a whole number from 0 to
        // 65535.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            ushort>
        info7 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(ElevatorPoint),
            Converter = null,
            Getter = static obj => ((ElevatorPoint)obj).FloorActivationTime,
            Setter = static (obj, value) => ((ElevatorPoint)obj).FloorActivationTime = value,
            IgnoreCondition = null,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "FloorActivationTime",
            JsonPropertyName = "floorActivationTime",
            AttributeProviderFactory = static () => typeof(ElevatorPoint)
                .GetProperty("FloorActivationTime",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.UInt16),
                System.Type.EmptyTypes, null)
        };
        // No nullability flags are set after this slot because a ushort can never be null.
        properties[3] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<ushort>(
                options, info7);


        // From here on the entries belong to BasePoint: the getters cast to BasePoint and
        // DeclaringType is BasePoint. They still work for an ElevatorPoint because each getter
        // receives the ElevatorPoint instance.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.String>
        info4 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("PointType",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.String),
                System.Type.EmptyTypes, null)
        };
        // Slot 4 places "type" right after the four elevator-specific members.
        properties[4] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.String>(
                options, info4);
        // PointType is treated as non-nullable for reading and writing when the options enforce
        // nullable annotations.
        properties[4].IsGetNullable = false;
        properties[4].IsSetNullable = false;

        // Index is an int and is written as a plain JSON number.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info9 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("Index",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        // Value-type slots such as this one get no nullability flags.
        properties[5] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info9);


        // RecordInfo is mapped to "recordInfo" with default number handling.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info8 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("RecordInfo",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        properties[6] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info8);


        // DeviceId maps to "deviceId".
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info5 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("DeviceId",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        properties[7] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info5);


        // PointId maps to "pointId".
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info14 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("PointId",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        properties[8] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info14);


        // PointRefNo maps to "pointRefNo".
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info16 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("PointRefNo",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        properties[9] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info16);


        // PointDriver maps to "pointDriver".
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info15 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("PointDriver",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        properties[10] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info15);


        // PointFlag, PointStatus and PointTick are published under names with an "i" prefix, such
        // as "iPointFlag". The JSON names do not simply camel-case the C# names.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info11 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("PointFlag",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        properties[11] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info11);


        // PointStatus maps to "iPointStatus".
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info12 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("PointStatus",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        properties[12] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info12);


        // PointTick maps to "iPointTick". It is the last member that is actually serialized.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Int32>
        info13 = new()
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
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("PointTick",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.Int32),
                System.Type.EmptyTypes, null)
        };
        properties[13] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Int32>(
                options, info13);


        // Description is ignored in every case. It has no getter or setter and no JSON name, so it
        // is never written or read. It is still registered so the metadata lists every property of
        // the type.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.String>
        info6 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BasePoint),
            Converter = null,
            IgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Always,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "Description",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => typeof(BasePoint)
                .GetProperty("Description",
                System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                null, typeof(System.String),
                System.Type.EmptyTypes, null)
        };
        // Slot 14 exists only so the ignored Description has metadata. The write handler below
        // never writes it.
        properties[14] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.String>(
                options, info6);
        // These flags are set even though the ignore condition means the property is never
        // serialized.
        properties[14].IsGetNullable = false;
        properties[14].IsSetNullable = false;


        // IsEmpty is also always ignored. It is typed as Object, and its attribute factory returns
        // null, so no reflection lookup is made for it.
        System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<
            System.Object>
        info3 = new()
        {
            IsProperty = true,
            IsPublic = true,
            IsVirtual = false,
            DeclaringType = typeof(BasePoint),
            Converter = null,
            IgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.Always,
            HasJsonInclude = false,
            IsExtensionData = false,
            NumberHandling = null,
            PropertyName = "IsEmpty",
            JsonPropertyName = null,
            AttributeProviderFactory = static () => null
        };
        // Slot 15 is the last one, which matches the array size of sixteen.
        properties[15] = System.Text.Json.Serialization.Metadata.JsonMetadataServices
            .CreatePropertyInfo<System.Object>(
                options, info3);

        // Nothing in this method reorders or filters the array; ignored entries remain in it.
        return properties;
    }


    /// <summary>
    /// Writes an ElevatorPoint directly. Each member is written with a name from a PropName_ field,
    /// so no property name is worked out at write time. The order matches slots 0 to 13 of
    /// ElevatorPointPropInit, and Description and IsEmpty are skipped, matching their ignore
    /// conditions.
    /// </summary>
    private void ElevatorPointSerializeHandler(System.Text.Json.Utf8JsonWriter writer,
        Connect.Models.REST.Points.Pseudo.ElevatorPoint value)
    {
        // A null point becomes the JSON literal null rather than an empty object.
        if (value == null)
        {
            writer.WriteNullValue();
            // The early return keeps any object braces or properties from being written after the
            // null.
            return;
        }

        // Every member between here and WriteEndObject goes inside a single JSON object.
        writer.WriteStartObject();
        writer.WritePropertyName(PropName_activationSchedule);
        // The list is written by ListUInt16SerializeHandler, so how the list and its elements
        // appear is set there, not here.
        ListUInt16SerializeHandler(writer, value.ActivationSchedule);
        writer.WritePropertyName(PropName_floorActivationSchedule);
        // FloorActivationSchedule and FloorEnableMask share ListByteSerializeHandler because both
        // are List<byte>.
        ListByteSerializeHandler(writer, value.FloorActivationSchedule);
        writer.WritePropertyName(PropName_floorEnableMask);
        ListByteSerializeHandler(writer, value.FloorEnableMask);
        // The ushort is widened to int to pick the int overload of WriteNumber. Every ushort fits,
        // so a value of 65535 is written as 65535.
        writer.WriteNumber(PropName_floorActivationTime, (int)value.FloorActivationTime);
        // WriteString writes JSON null if PointType is null. That value is then rejected on
        // reading only when the options enforce the non-nullable setting from slot 4.
        writer.WriteString(PropName_type, value.PointType);
        // From here the inherited int members are written in the same order as slots 5 to 13.
        writer.WriteNumber(PropName_index, value.Index);
        writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
        writer.WriteNumber(PropName_deviceId, value.DeviceId);
        writer.WriteNumber(PropName_pointId, value.PointId);
        writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
        writer.WriteNumber(PropName_pointDriver, value.PointDriver);
        // PointFlag is written under the name held in PropName_iPointFlag, which pairs with the
        // metadata name "iPointFlag".
        writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
        writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
        writer.WriteNumber(PropName_iPointTick, value.PointTick);
        // Closes the object opened above. Leaving this out would leave the writer inside an
        // unfinished object.
        writer.WriteEndObject();
    }
}
