/*
 * Tells System.Text.Json how each serializable member of AlarmServicePoint is named in JSON and
 * how to get and set it, using typed delegates rather than reflection over the members.
 * AlarmServicePointPropInit takes the serializer options in force and returns nineteen property
 * descriptions. The first seven are declared on AlarmServicePoint and the other twelve on
 * BasePoint, and two of those twelve are excluded from JSON. Each description starts as a
 * JsonPropertyInfoValues record and becomes a JsonPropertyInfo through
 * JsonMetadataServices.CreatePropertyInfo, bound to the same options. The array slot each entry
 * takes fixes where that member falls among the others.
 */
#nullable disable
namespace Connect.Models.JSONContext
{
    using System.Text.Json.Serialization;

    internal partial class PointListContractJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds a new array on every call and returns it, with no caching, so a caller that wants
        /// to reuse it must keep the result. The options argument goes to every CreatePropertyInfo
        /// call, so each member's converter and number handling are resolved against those options.
        /// Each record carries an explicit JsonPropertyName, and that string is the key used in
        /// JSON for that member.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] AlarmServicePointPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The size must equal the number of slots filled below, indexes 0 through 18. Adding a
            // member needs both a larger size and a new index. A slot that is never assigned stays
            // null in the returned array.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[19];

            // Slot 0 is StatusSubscriber, an int declared on AlarmServicePoint, written and read
            // under the key "statusSubscriber". The getter and setter cast the untyped object to
            // AlarmServicePoint, so handing them an object of any other type throws
            // InvalidCastException.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
            {
                // These flags describe a public, non-virtual instance property with no
                // JsonInclude, no extension-data role and no per-property ignore rule. Converter
                // and NumberHandling are left null, so the int converter and number handling come
                // from the options. With default options, a quoted number such as "5" is rejected
                // on read.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.AlarmServicePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).StatusSubscriber,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).StatusSubscriber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StatusSubscriber",
                JsonPropertyName = "statusSubscriber",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.AlarmServicePoint).GetProperty("StatusSubscriber", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            // Binds the record to the options and stores it at index 0. With no explicit order
            // values, members are written in array order, so "statusSubscriber" comes out first.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info0);

            // Slot 1 is the int InputPublisher under the key "inputPublisher". For example, an
            // AlarmServicePoint whose InputPublisher is 3 produces "inputPublisher":3 in the
            // output.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
            {
                // AttributeProviderFactory is a delegate, so its reflection lookup runs when the
                // property info asks for attributes, not when this record is built. The lookup
                // matches the name "InputPublisher" with public or non-public instance binding,
                // return type int and no index parameters. Renaming the property without updating
                // that string makes the lookup return null.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.AlarmServicePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).InputPublisher,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).InputPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "InputPublisher",
                JsonPropertyName = "inputPublisher",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.AlarmServicePoint).GetProperty("InputPublisher", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info1);

            // Slot 2 is AbortDelay under the key "abortDelay". The raw integer passes through
            // unchanged. On read, a JSON number outside the Int32 range, such as 3000000000, fails
            // with a JsonException rather than wrapping around.
            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
            {
                // The getter and setter are static lambdas that capture nothing, so one delegate
                // instance serves every object. Because the record is typed as int, the value
                // moves through them without boxing.
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.AlarmServicePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).AbortDelay,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).AbortDelay = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "AbortDelay",
                JsonPropertyName = "abortDelay",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.AlarmServicePoint).GetProperty("AbortDelay", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info2);

            // Slot 3 is OutputSubscriber under the key "outputSubscriber". On deserialization,
            // when this key is absent the setter is not called, and the property keeps whatever
            // value the instance had after construction.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.AlarmServicePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).OutputSubscriber,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).OutputSubscriber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OutputSubscriber",
                JsonPropertyName = "outputSubscriber",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.AlarmServicePoint).GetProperty("OutputSubscriber", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info3);

            // Slot 4 is ConditionPublisher under the key "conditionPublisher". Keys match
            // case-sensitively unless the options enable PropertyNameCaseInsensitive. With default
            // options, an incoming "ConditionPublisher" key therefore never reaches this setter.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.AlarmServicePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).ConditionPublisher,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).ConditionPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ConditionPublisher",
                JsonPropertyName = "conditionPublisher",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.AlarmServicePoint).GetProperty("ConditionPublisher", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info4);

            // Slot 5 is ArmingSchedule, a List<int> under the key "armingSchedule", written as a
            // JSON array such as [1,2,3]. Under the default replace handling, reading builds a new
            // list from the array and passes it to the setter, rather than adding to the existing
            // list.
            var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Collections.Generic.List<global::System.Int32>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.AlarmServicePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).ArmingSchedule,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).ArmingSchedule = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ArmingSchedule",
                JsonPropertyName = "armingSchedule",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.AlarmServicePoint).GetProperty("ArmingSchedule", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Collections.Generic.List<global::System.Int32>), global::System.Array.Empty<global::System.Type>(), null),
            };

            // The factory's reflection lookup passes List<int> as the expected return type.
            // Changing the property's type without changing this record makes that lookup return
            // null.
            properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<global::System.Int32>>(options, info5);
            // Marks the getter as non-nullable. When the options enable
            // RespectNullableAnnotations, serializing an instance whose ArmingSchedule is null
            // throws instead of writing null.
            properties[5].IsGetNullable = false;
            // Marks the setter the same way. With RespectNullableAnnotations on, a JSON null for
            // "armingSchedule" is rejected on read instead of being assigned.
            properties[5].IsSetNullable = false;

            // Slot 6 is DotlAlarmCondition under the key "dotlAlarmCondition". It is the last
            // member declared on AlarmServicePoint itself, which completes that type's own members
            // in slots 0 to 6.
            var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Points.AlarmServicePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).DotlAlarmCondition,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Points.AlarmServicePoint)obj).DotlAlarmCondition = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DotlAlarmCondition",
                JsonPropertyName = "dotlAlarmCondition",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.AlarmServicePoint).GetProperty("DotlAlarmCondition", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info6);

            // From here on, every member is declared on BasePoint. DeclaringType says so, and the
            // getters and setters cast to BasePoint, which requires the object passed in to be a
            // BasePoint. PointType, in slot 7, is written and read as "type" rather than under its
            // camel-cased name, so JSON that uses "pointType" will not set it.
            var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.String>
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
                NumberHandling = null,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, info7);
            // With RespectNullableAnnotations on, a null PointType makes serialization throw.
            properties[7].IsGetNullable = false;
            // With RespectNullableAnnotations on, "type": null in the input is rejected rather
            // than stored.
            properties[7].IsSetNullable = false;

            // Slot 8 is the int Index under the key "index". The cast to BasePoint is the same as
            // for PointType.
            var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info8);

            // Slot 9 is the int RecordInfo under the key "recordInfo". It follows the same number
            // rules as the ints above: no quoted numbers by default, and no values beyond the
            // Int32 range.
            var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info9);

            // Slot 10 is the int DeviceId under the key "deviceId".
            var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info10);

            // Slot 11 is the int PointId under the key "pointId".
            var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info11);

            // Slot 12 is the int PointRefNo under the key "pointRefNo".
            var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info12);

            // Slot 13 is the int PointDriver under the key "pointDriver".
            var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info13);

            // Slot 14 is PointFlag, whose JSON key is "iPointFlag" rather than "pointFlag". Code
            // that produces or reads this JSON must use the prefixed key. A plain "pointFlag" key
            // does not match this member and is handled as an unknown key.
            var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info14);

            // Slot 15 is PointStatus, keyed "iPointStatus" with the same prefix, so "pointStatus"
            // does not bind to it.
            var info15 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[15] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info15);

            // Slot 16 is PointTick, keyed "iPointTick". It is the last of the twelve BasePoint
            // entries that are actually written and read.
            var info16 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Int32>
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Int32), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[16] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Int32>(options, info16);

            // Slot 17 is Description. Its IgnoreCondition is Always and it has no getter or
            // setter, so it is never written. An incoming "description" key never reaches the
            // property, and JsonPropertyName stays null because no key is used.
            var info17 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.String>
            {
                // Null Getter and Setter here are consistent with the Always ignore rule. If this
                // member is ever meant to be serialized, it needs delegates, a JSON name and an
                // ignore condition other than Always.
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
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.String), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[17] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.String>(options, info17);
            // Sets the non-nullable flags even though the member is never serialized, so these two
            // lines change nothing while IgnoreCondition stays Always.
            properties[17].IsGetNullable = false;
            properties[17].IsSetNullable = false;

            // Slot 18 is IsEmpty, described with object as its value type. Like Description, it is
            // always ignored, with no getter, setter or JSON name, so it never appears in output
            // and is never set from input.
            var info18 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::System.Object>
            {
                // AttributeProviderFactory below returns null, so no attributes are looked up for
                // this member at all.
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

            // Filling index 18 completes all nineteen slots allocated above, so the array holds no
            // null entries.
            properties[18] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::System.Object>(options, info18);

            // The caller receives the entries in slot order: AlarmServicePoint's own members
            // first, then BasePoint's, with the two ignored members last.
            return properties;
        }
    }
}
#nullable restore
