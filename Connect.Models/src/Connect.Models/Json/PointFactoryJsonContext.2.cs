#pragma warning disable CS0162 // Unreachable code
#pragma warning disable CS0219 // Variable assigned but never used
#pragma warning disable IDE0059 // Unnecessary assignment
namespace Connect.Models.JSONContext
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    using Connect.Models.REST.Points;
    using Connect.Models.REST.Points.Pseudo;

    internal partial class PointFactoryJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns one JsonPropertyInfo per member, built against the given options so that
        /// converters and naming come from the same configuration. Slots 0 to 2 hold members
        /// declared on RelayBoardPoint and slots 3 to 14 hold members declared on BasePoint. The
        /// order of the slots matches the order in which the serialize handler writes.
        /// </summary>
        private static JsonPropertyInfo[] RelayBoardPointPropInit(JsonSerializerOptions options)
        {
            // The length must equal the number of slots filled below (0 to 14). Adding a member
            // without growing the array throws IndexOutOfRangeException, and growing it without
            // filling the new slot leaves a null entry.
            var properties = new JsonPropertyInfo[15];

            // BoardAddress is a ushort value type, so no nullability flags are set on it. The
            // attribute lookup finds the property by its exact name, type and binding flags
            // (including non-public), so renaming the C# property means changing the string
            // "BoardAddress" as well.
            var info0 = new JsonPropertyInfoValues<ushort>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(RelayBoardPoint),
                Converter = null,
                Getter = static obj => ((RelayBoardPoint)obj).BoardAddress,
                Setter = static (obj, value) => ((RelayBoardPoint)obj).BoardAddress = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BoardAddress",
                JsonPropertyName = "boardAddress",
                AttributeProviderFactory = static () => typeof(RelayBoardPoint).GetProperty("BoardAddress", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(ushort), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Combines the static description with the options to produce the runtime property
            // metadata for slot 0.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Converter is null, so the converter for List<byte> is taken from the options. By
            // default it writes the list as a JSON array of numbers, not as a base64 string.
            var info1 = new JsonPropertyInfoValues<List<byte>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(RelayBoardPoint),
                Converter = null,
                Getter = static obj => ((RelayBoardPoint)obj).Inputs,
                Setter = static (obj, value) => ((RelayBoardPoint)obj).Inputs = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Inputs",
                JsonPropertyName = "inputs",
                AttributeProviderFactory = static () => typeof(RelayBoardPoint).GetProperty("Inputs", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(List<byte>), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            // Marks the list as non-nullable for both reading and writing. When the options enable
            // respect for nullable annotations, a null Inputs is rejected; otherwise these flags
            // change nothing.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            var info2 = new JsonPropertyInfoValues<List<byte>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(RelayBoardPoint),
                Converter = null,
                Getter = static obj => ((RelayBoardPoint)obj).Relays,
                Setter = static (obj, value) => ((RelayBoardPoint)obj).Relays = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Relays",
                JsonPropertyName = "relays",
                AttributeProviderFactory = static () => typeof(RelayBoardPoint).GetProperty("Relays", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(List<byte>), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            properties[2].IsGetNullable = false;
            properties[2].IsSetNullable = false;

            // PointType is declared on BasePoint, so the accessors cast to BasePoint, and its JSON
            // name is "type", not "pointType". Incoming JSON therefore has to use "type" to set
            // this property.
            var info3 = new JsonPropertyInfoValues<string>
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
                NumberHandling = default,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Unlike the int members that follow, this string slot gets nullability flags because
            // it is a reference type.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            // Slots 4 to 12 all follow one pattern: int members of BasePoint with default number
            // handling. They are read and written as plain JSON numbers, and quoted numbers are
            // rejected unless the options allow them.
            var info4 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Index is written under "index"; the seven int slots after it differ only in property
            // name and JSON name.
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            var info8 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            var info9 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

            // The JSON name carries an "i" prefix ("iPointFlag") that the C# name lacks. The same
            // holds for PointStatus and PointTick below, so a payload keyed "pointFlag" would not
            // bind to this property.
            var info10 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

            // Maps PointStatus to "iPointStatus"; the serialize handler writes this same name
            // through PropName_iPointStatus.
            var info11 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);

            // Maps PointTick to "iPointTick", the last int slot before the two ignored members.
            var info12 = new JsonPropertyInfoValues<int>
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
                NumberHandling = default,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);

            // Description is listed only so the serializer knows to skip it. It has no getter, no
            // setter and no JSON name, and IgnoreCondition.Always means it is never written and
            // any incoming value is not bound.
            var info13 = new JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            // The nullability flags have no effect on reading or writing, because the property is
            // always ignored.
            properties[13] = JsonMetadataServices.CreatePropertyInfo(options, info13);
            properties[13].IsGetNullable = false;
            properties[13].IsSetNullable = false;

            // IsEmpty is also always ignored, and it is typed as object? here. Its attribute
            // factory returns null instead of using reflection, so no attributes are ever read for
            // it.
            var info14 = new JsonPropertyInfoValues<object?>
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
            properties[14] = JsonMetadataServices.CreatePropertyInfo(options, info14);

            // The caller takes ownership of the array. The serializer uses it as the member list
            // for RelayBoardPoint.
            return properties;
        }

        /// <summary>
        /// Writes a RelayBoardPoint without going through the property metadata. Property names
        /// come from the pre-encoded PropName_ fields, which must spell the same JSON names
        /// declared in RelayBoardPointPropInit, or the written output would not read back through
        /// the metadata.
        /// </summary>
        private void RelayBoardPointSerializeHandler(Utf8JsonWriter writer, RelayBoardPoint? value)
        {
            // A null point becomes a JSON null literal, not an empty object, and nothing else is
            // written.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Members follow in the same order as the metadata slots: the RelayBoardPoint members
            // first, then the BasePoint members.
            writer.WriteStartObject();

            // BoardAddress is always written, even when zero, because a ushort cannot be null.
            writer.WriteNumber(PropName_boardAddress, value.BoardAddress);
            // The list is read once into a local so that the null check and the write use the same
            // reference. When it is null, the "inputs" key is left out entirely rather than
            // written as null. Example: Inputs null and Relays [1, 2] yields
            // {"boardAddress":0,"relays":[1,2],...} with no "inputs" key.
            var __valueInputs = value.Inputs;
            if (__valueInputs != null)
            {
                // Only the property name is written here. ListByteSerializeHandler must then write
                // exactly one JSON value (the array), or the writer's object state becomes
                // invalid.
                writer.WritePropertyName(PropName_inputs);
                ListByteSerializeHandler(writer, __valueInputs);
            }

            // Same omit-when-null rule as Inputs, using its own local for the null check and the
            // write.
            var __valueRelays = value.Relays;
            if (__valueRelays != null)
            {
                writer.WritePropertyName(PropName_relays);
                // Reuses the same list writer as Inputs, so both lists use the same array format.
                ListByteSerializeHandler(writer, __valueRelays);
            }
            // A null PointType is omitted, not written as "type":null. A reader that needs the
            // type to pick a concrete point class would then find no discriminator in this object.
            var __valuePointType = value.PointType;
            if (__valuePointType != null)
            {
                // Written under "type", matching slot 3 of the metadata, not under the property
                // name.
                writer.WriteString(PropName_type, __valuePointType);
            }
            // The nine int members below are written unconditionally, so a freshly constructed
            // point still produces every key. Example: default values give
            // "index":0,"recordInfo":0, and so on through "iPointTick":0.
            writer.WriteNumber(PropName_index, value.Index);
            writer.WriteNumber(PropName_recordInfo, value.RecordInfo);
            writer.WriteNumber(PropName_deviceId, value.DeviceId);
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteNumber(PropName_pointRefNo, value.PointRefNo);
            writer.WriteNumber(PropName_pointDriver, value.PointDriver);
            // These three keys use the i-prefixed names declared in slots 10 to 12; the C# names
            // carry no prefix.
            writer.WriteNumber(PropName_iPointFlag, value.PointFlag);
            writer.WriteNumber(PropName_iPointStatus, value.PointStatus);
            writer.WriteNumber(PropName_iPointTick, value.PointTick);

            // Description and IsEmpty are never written, which matches their
            // IgnoreCondition.Always in the metadata. Adding a member to the metadata also needs a
            // write here, or the two paths will produce different JSON.
            writer.WriteEndObject();
        }
        /// <summary>
        /// Resolves the type info for PublisherListPoint through Options on first access and caches
        /// it in _PublisherListPoint; ??= makes later calls return the cached instance. The cast
        /// throws InvalidCastException if the options resolve the type to something other than
        /// JsonTypeInfo&lt;PublisherListPoint&gt;.
        /// </summary>
        public JsonTypeInfo<PublisherListPoint> PublisherListPoint
        {
            get => _PublisherListPoint ??= (JsonTypeInfo<PublisherListPoint>)Options.GetTypeInfo(typeof(PublisherListPoint));
        }
    }
}
#pragma warning restore IDE0059 // Unnecessary assignment
#pragma warning restore CS0219 // Variable assigned but never used
#pragma warning restore CS0162 // Unreachable code
