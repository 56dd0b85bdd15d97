/*
 * Tells System.Text.Json how to read and write an AccessServicePoint as a JSON object without
 * discovering its members by reflection at run time. The one method fills a fixed array of
 * property descriptors. The first twenty-one describe properties declared on AccessServicePoint.
 * The next ten describe properties declared on BasePoint, reached through a cast of the same
 * object to BasePoint. The last two describe BasePoint members that are never read or written.
 * Each active descriptor pairs a static getter and setter with a JSON key, and the array order
 * sets the order in which keys are written.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;

namespace Connect.Models.JSONContext
{
    internal partial class PointListContractJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Builds a new array on every call and binds each entry to the given options. Wherever an
        /// entry leaves its converter, ignore condition or number handling null, those options
        /// decide it. A property that has no entry here is invisible to the serializer: it is never
        /// emitted and never filled from JSON.
        /// </summary>
        private static JsonPropertyInfo[] AccessServicePointPropInit(JsonSerializerOptions options)
        {
            // The length of 33 matches the indices 0 through 32 assigned below. Adding a property
            // means raising this length by one, assigning the new slot, and choosing an index that
            // gives the write order you want.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[33];
            // Maps StatusSubscriber to the key "statusSubscriber". Because converter, ignore
            // condition and number handling are all null here, the options supply them. With
            // default options, {"statusSubscriber":5} sets the property to 5, while
            // {"statusSubscriber":"5"} fails, because quoted numbers are rejected unless reading
            // from strings is allowed.
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).StatusSubscriber,
                Setter = static (obj, value) => ((AccessServicePoint)obj).StatusSubscriber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "StatusSubscriber",
                JsonPropertyName = "statusSubscriber",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("StatusSubscriber", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // CreatePropertyInfo resolves the int converter from the options instead of storing
            // one here. Putting this entry in slot 0 makes "statusSubscriber" the first key in
            // serialized output.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);
            // InputPublisher uses the same int pattern. A JSON value outside the Int32 range, such
            // as 2147483648, makes reading throw a JsonException; the value is not wrapped or
            // clamped.
            var info1 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).InputPublisher,
                Setter = static (obj, value) => ((AccessServicePoint)obj).InputPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "InputPublisher",
                JsonPropertyName = "inputPublisher",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("InputPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 1, so "inputPublisher" is written right after "statusSubscriber".
            properties[1] = JsonMetadataServices.CreatePropertyInfo<int>(options, info1);
            // Like every active entry, the getter and setter are static lambdas that capture
            // nothing and only cast the incoming object. No closure is allocated per call. Handing
            // them an object that is not an AccessServicePoint would throw InvalidCastException.
            var info2 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).OutputSubscriber,
                Setter = static (obj, value) => ((AccessServicePoint)obj).OutputSubscriber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OutputSubscriber",
                JsonPropertyName = "outputSubscriber",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("OutputSubscriber", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 2 keeps "outputSubscriber" third in written output.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<int>(options, info2);
            // If a payload omits "warningSubscriber", the setter is never called. The property
            // keeps the value it had after construction, which for an int with no initializer is
            // 0.
            var info3 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).WarningSubscriber,
                Setter = static (obj, value) => ((AccessServicePoint)obj).WarningSubscriber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "WarningSubscriber",
                JsonPropertyName = "warningSubscriber",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("WarningSubscriber", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 3.
            properties[3] = JsonMetadataServices.CreatePropertyInfo<int>(options, info3);
            // Because IgnoreCondition is null, the options' DefaultIgnoreCondition applies. Under
            // WhenWritingDefault, a TriggerPublisher of 0 is left out of the output and 7 is
            // written as "triggerPublisher":7. Under the default setting, Never, both values are
            // written.
            var info4 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).TriggerPublisher,
                Setter = static (obj, value) => ((AccessServicePoint)obj).TriggerPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TriggerPublisher",
                JsonPropertyName = "triggerPublisher",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("TriggerPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 4.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<int>(options, info4);
            // Key matching is case-sensitive unless the options turn on
            // PropertyNameCaseInsensitive. Under default options, a payload key
            // "ConditionPublisher" does not bind here and is skipped as an unknown member.
            var info5 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).ConditionPublisher,
                Setter = static (obj, value) => ((AccessServicePoint)obj).ConditionPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ConditionPublisher",
                JsonPropertyName = "conditionPublisher",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("ConditionPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 5.
            properties[5] = JsonMetadataServices.CreatePropertyInfo<int>(options, info5);
            // The property is public, so HasJsonInclude stays false and no JsonInclude attribute
            // is needed for ResetPublisher to be serialized.
            var info6 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).ResetPublisher,
                Setter = static (obj, value) => ((AccessServicePoint)obj).ResetPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ResetPublisher",
                JsonPropertyName = "resetPublisher",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("ResetPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 6.
            properties[6] = JsonMetadataServices.CreatePropertyInfo<int>(options, info6);
            // A non-null Setter is what lets deserialization write DoorStatusPublisher. The
            // entries in slots 31 and 32 have no setter, and nothing is bound to them.
            var info7 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).DoorStatusPublisher,
                Setter = static (obj, value) => ((AccessServicePoint)obj).DoorStatusPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DoorStatusPublisher",
                JsonPropertyName = "doorStatusPublisher",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("DoorStatusPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 7.
            properties[7] = JsonMetadataServices.CreatePropertyInfo<int>(options, info7);
            // AttributeProviderFactory looks the property up by its name string, with instance,
            // public and non-public binding flags, return type int and no index parameters. The
            // lookup runs only when attribute metadata is requested. If the C# property is renamed
            // and this string is not, GetProperty returns null instead of causing a compile error.
            var info8 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).LockStatusPublisher,
                Setter = static (obj, value) => ((AccessServicePoint)obj).LockStatusPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LockStatusPublisher",
                JsonPropertyName = "lockStatusPublisher",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("LockStatusPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 8.
            properties[8] = JsonMetadataServices.CreatePropertyInfo<int>(options, info8);
            // SmartRelockPublisher is another plain int. Its key is the camel-cased C# name, so
            // only "smartRelockPublisher" binds to it.
            var info9 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).SmartRelockPublisher,
                Setter = static (obj, value) => ((AccessServicePoint)obj).SmartRelockPublisher = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SmartRelockPublisher",
                JsonPropertyName = "smartRelockPublisher",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("SmartRelockPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 9.
            properties[9] = JsonMetadataServices.CreatePropertyInfo<int>(options, info9);
            // SmartRelockMode is written as a JSON number. This metadata accepts any Int32,
            // negative values included, and enforces no range.
            var info10 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).SmartRelockMode,
                Setter = static (obj, value) => ((AccessServicePoint)obj).SmartRelockMode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SmartRelockMode",
                JsonPropertyName = "smartRelockMode",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("SmartRelockMode", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 10.
            properties[10] = JsonMetadataServices.CreatePropertyInfo<int>(options, info10);
            // BitField is read and written as a single JSON number with no inner structure. The
            // key is "bitField".
            var info11 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).BitField,
                Setter = static (obj, value) => ((AccessServicePoint)obj).BitField = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BitField",
                JsonPropertyName = "bitField",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("BitField", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 11.
            properties[11] = JsonMetadataServices.CreatePropertyInfo<int>(options, info11);
            // The key "dotlSubscriber" is the C# name with its first letter lowered. Nothing else
            // binds to this property.
            var info12 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).DotlSubscriber,
                Setter = static (obj, value) => ((AccessServicePoint)obj).DotlSubscriber = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DotlSubscriber",
                JsonPropertyName = "dotlSubscriber",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("DotlSubscriber", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 12.
            properties[12] = JsonMetadataServices.CreatePropertyInfo<int>(options, info12);
            // NumberHandling is null, so the options' setting applies. With
            // AllowReadingFromString, "30" is read as 30. With WriteAsString, 30 is written as
            // "30". Under default settings, only a bare number is accepted and written.
            var info13 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).PassbackDelay,
                Setter = static (obj, value) => ((AccessServicePoint)obj).PassbackDelay = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PassbackDelay",
                JsonPropertyName = "passbackDelay",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackDelay", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 13.
            properties[13] = JsonMetadataServices.CreatePropertyInfo<int>(options, info13);
            // PassbackMode is bound on its own. No entry in this array relates its value to
            // PassbackDelay or to the other passback properties.
            var info14 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).PassbackMode,
                Setter = static (obj, value) => ((AccessServicePoint)obj).PassbackMode = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PassbackMode",
                JsonPropertyName = "passbackMode",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackMode", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 14.
            properties[14] = JsonMetadataServices.CreatePropertyInfo<int>(options, info14);
            // PassbackForgive is an int, not a bool. A JSON true or false here makes reading fail,
            // because the int converter accepts only number tokens.
            var info15 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).PassbackForgive,
                Setter = static (obj, value) => ((AccessServicePoint)obj).PassbackForgive = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PassbackForgive",
                JsonPropertyName = "passbackForgive",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackForgive", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 15.
            properties[15] = JsonMetadataServices.CreatePropertyInfo<int>(options, info15);
            // PassbackZoneIn and PassbackZoneOut are separate int entries. Each is set only when
            // its own key appears in the payload.
            var info16 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).PassbackZoneIn,
                Setter = static (obj, value) => ((AccessServicePoint)obj).PassbackZoneIn = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PassbackZoneIn",
                JsonPropertyName = "passbackZoneIn",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackZoneIn", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 16.
            properties[16] = JsonMetadataServices.CreatePropertyInfo<int>(options, info16);
            // PassbackZoneOut binds to "passbackZoneOut". As with every int here, a JSON null
            // makes reading throw, because int cannot hold null.
            var info17 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).PassbackZoneOut,
                Setter = static (obj, value) => ((AccessServicePoint)obj).PassbackZoneOut = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PassbackZoneOut",
                JsonPropertyName = "passbackZoneOut",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackZoneOut", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 17 is the last int before the list-valued entry.
            properties[17] = JsonMetadataServices.CreatePropertyInfo<int>(options, info17);
            // LockSchedule is a List<int> and reads from a JSON array of numbers. [1,2,3] builds a
            // new three-element list and passes it to the setter. [] yields an empty list. Under
            // default object-creation handling, the new list replaces any list the object already
            // held instead of adding to it.
            var info18 = new JsonPropertyInfoValues<List<int>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).LockSchedule,
                Setter = static (obj, value) => ((AccessServicePoint)obj).LockSchedule = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LockSchedule",
                JsonPropertyName = "lockSchedule",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("LockSchedule", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(List<int>), global::System.Array.Empty<global::System.Type>(), null),
            };
            // The list converter is resolved from the options, so each element follows the same
            // Int32 rules as the scalar properties.
            properties[18] = JsonMetadataServices.CreatePropertyInfo<List<int>>(options, info18);
            // Marks the getter as non-nullable. The flag takes effect only when the options
            // respect nullable annotations: a null LockSchedule then makes writing throw.
            // Otherwise, null is written as JSON null.
            properties[18].IsGetNullable = false;
            // Marks the setter as non-nullable. With nullable annotations respected,
            // "lockSchedule":null makes reading throw. Otherwise, the setter receives null.
            properties[18].IsSetNullable = false;
            // PrivilegeSlot returns to the plain int pattern. If the key is absent, the current
            // value is kept.
            var info19 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).PrivilegeSlot,
                Setter = static (obj, value) => ((AccessServicePoint)obj).PrivilegeSlot = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PrivilegeSlot",
                JsonPropertyName = "privilegeSlot",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PrivilegeSlot", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 19.
            properties[19] = JsonMetadataServices.CreatePropertyInfo<int>(options, info19);
            // FirstInDelay is the last property declared on AccessServicePoint in this list. The
            // entries after it belong to BasePoint.
            var info20 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).FirstInDelay,
                Setter = static (obj, value) => ((AccessServicePoint)obj).FirstInDelay = value,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "FirstInDelay",
                JsonPropertyName = "firstInDelay",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("FirstInDelay", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 20 closes the AccessServicePoint group, so its keys are all written before the
            // BasePoint keys.
            properties[20] = JsonMetadataServices.CreatePropertyInfo<int>(options, info20);
            // This entry describes a BasePoint property, so the getter and setter cast to
            // BasePoint instead of AccessServicePoint. The JSON key is "type", not the camel-cased
            // "pointType". A payload carrying "pointType" leaves PointType unset.
            var info21 = new JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 21 is the first BasePoint entry and the only string among the active entries.
            properties[21] = JsonMetadataServices.CreatePropertyInfo<string>(options, info21);
            // With nullable annotations respected, writing a null PointType throws. Without them,
            // it is written as "type":null.
            properties[21].IsGetNullable = false;
            // With nullable annotations respected, "type":null in input throws. Without them, the
            // setter receives null.
            properties[21].IsSetNullable = false;
            // Index is bound to the key "index". The getter casts to BasePoint like the other
            // entries in this group.
            var info22 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 22.
            properties[22] = JsonMetadataServices.CreatePropertyInfo<int>(options, info22);
            // RecordInfo is written as a plain number under "recordInfo".
            var info23 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 23.
            properties[23] = JsonMetadataServices.CreatePropertyInfo<int>(options, info23);
            // DeviceId is bound to "deviceId". A payload that omits it leaves the value set at
            // construction.
            var info24 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 24.
            properties[24] = JsonMetadataServices.CreatePropertyInfo<int>(options, info24);
            // PointId is bound to "pointId". Each key is looked up once per object, and the
            // mapping is one-to-one.
            var info25 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 25.
            properties[25] = JsonMetadataServices.CreatePropertyInfo<int>(options, info25);
            // PointRefNo is bound to "pointRefNo" and follows the same Int32 range and token rules
            // as the other int entries.
            var info26 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 26.
            properties[26] = JsonMetadataServices.CreatePropertyInfo<int>(options, info26);
            // PointDriver is bound to "pointDriver".
            var info27 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 27.
            properties[27] = JsonMetadataServices.CreatePropertyInfo<int>(options, info27);
            // The JSON key is "iPointFlag", not the camel-cased "pointFlag". {"iPointFlag":4} sets
            // PointFlag to 4, while {"pointFlag":4} is skipped as unknown.
            var info28 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 28.
            properties[28] = JsonMetadataServices.CreatePropertyInfo<int>(options, info28);
            // The same prefixed naming applies: PointStatus reads and writes under "iPointStatus",
            // so code producing or consuming this JSON must use that exact key.
            var info29 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 29.
            properties[29] = JsonMetadataServices.CreatePropertyInfo<int>(options, info29);
            // PointTick reads and writes under "iPointTick". It is the last active entry, so it is
            // the last key written.
            var info30 = new JsonPropertyInfoValues<int>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            // Slot 30.
            properties[30] = JsonMetadataServices.CreatePropertyInfo<int>(options, info30);
            // Description carries no getter, setter or JSON name, and its ignore condition is
            // Always. It is never written, and a "description" key in input does not bind to it.
            var info31 = new JsonPropertyInfoValues<string>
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
                NumberHandling = null,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            // The ignored entry is still created so that the metadata lists every member it knows
            // of, at index 31.
            properties[31] = JsonMetadataServices.CreatePropertyInfo<string>(options, info31);
            // These flags mirror a non-nullable string declaration. Because the entry is always
            // ignored, they do not change what is read or written.
            properties[31].IsGetNullable = false;
            properties[31].IsSetNullable = false;
            // IsEmpty is described as object, and its attribute factory returns null, so no
            // attribute metadata can be obtained for it. With IgnoreCondition Always and no
            // accessors, it never appears in output and never binds from input.
            var info32 = new JsonPropertyInfoValues<object>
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
                NumberHandling = null,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null,
            };
            // The last slot. Once this entry is filled, every index from 0 to 32 holds a
            // descriptor.
            properties[32] = JsonMetadataServices.CreatePropertyInfo<object>(options, info32);
            // The returned array is the complete property list the serializer sees for this type.
            // Its order is the write order: AccessServicePoint keys first, then BasePoint keys,
            // with the two ignored entries emitting nothing.
            return properties;
        }
    }
}
