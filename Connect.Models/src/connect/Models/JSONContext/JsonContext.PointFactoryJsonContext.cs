/*
 * Maps an AccessServicePoint to and from JSON for System.Text.Json without reflection-based member
 * discovery. One static method builds a fixed array of 33 property descriptors. Each descriptor
 * pairs a C# property with a wire name, a typed getter and setter, and a reflection handle that is
 * looked up only when attributes are needed. Entries 0 to 20 cover members declared on
 * AccessServicePoint, and entries 21 to 32 cover members declared on BasePoint, whose getters cast
 * the instance to BasePoint. Every descriptor is created against the options passed in, so
 * converters, number handling and ignore rules are resolved from that one options instance.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;

namespace Connect.Models.JSONContext
{
    internal partial class PointFactoryJsonContext : JsonSerializerContext
    {
        #region JsonPropertyInfo
        /// <summary>
        /// Allocates and returns a new array on every call, with nothing cached here. Calling it
        /// twice yields two independent sets of 33 descriptors, each bound to the options given to
        /// that call. The slot order chosen below is the order in which the properties are listed
        /// for the type.
        /// </summary>
        private static JsonPropertyInfo[] AccessServicePointPropInit(JsonSerializerOptions options)
        {
            // The length must equal the number of slots filled below. Adding a descriptor without
            // raising 33 throws IndexOutOfRangeException at the new index. Raising 33 without
            // filling the new slot leaves a null entry in the returned array.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[33];

            // Template for the int entries that follow. Converter null means the int converter
            // comes from the options, and NumberHandling null means the options' number handling
            // applies. With default options, "statusSubscriber": 5 is read, while
            // "statusSubscriber": "5" raises a JsonException. IgnoreCondition null leaves the
            // options' DefaultIgnoreCondition in charge, so under WhenWritingDefault a value of 0
            // is omitted from output.
            JsonPropertyInfoValues<int> info0 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("StatusSubscriber",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // CreatePropertyInfo turns the plain value bag into a JsonPropertyInfo bound to the
            // options. The static getter and setter cast obj to AccessServicePoint, so using this
            // descriptor on an object of another type raises InvalidCastException when the value
            // is read or written.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            // Each wire name here is the property name with its first letter lowered, so
            // InputPublisher becomes "inputPublisher". Matching on read is case-sensitive unless
            // the options set PropertyNameCaseInsensitive. Without it, an incoming
            // "InputPublisher" key is not bound and the property keeps the value it had after
            // construction.
            JsonPropertyInfoValues<int> info1 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("InputPublisher",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // The slot number, not the infoN variable name, decides where this property sits in
            // the list. Inserting an entry in the middle means renumbering every later slot and
            // keeping the variable and slot in step.
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            // A JSON null for this non-nullable int is rejected with a JsonException rather than
            // mapped to 0, because the int converter does not accept null tokens.
            JsonPropertyInfoValues<int> info2 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("OutputSubscriber",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 2 holds OutputSubscriber; the descriptor is complete once CreatePropertyInfo
            // returns, and no later step in this method changes it.
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            // The attribute provider finds the property by name, by return type int and by an
            // empty index-parameter list, so it only matches a non-indexer property of exactly
            // that type. If the property is renamed or retyped without updating the string and
            // type here, the lookup returns null and any attributes on it are no longer seen.
            JsonPropertyInfoValues<int> info3 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("WarningSubscriber",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Creating the descriptor never calls the getter. The lambda runs only when an
            // instance is serialized, so an exception thrown by the property surfaces during
            // serialization, not while this array is being built.
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            // IsProperty, IsPublic and IsVirtual describe a public, non-virtual property. The
            // getter and setter reach it directly rather than through reflection, which is why the
            // casts in the lambdas must match the declaring type.
            JsonPropertyInfoValues<int> info4 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("TriggerPublisher",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 4; the same options object is shared by every slot, so changing options after
            // serialization has begun is not reflected consistently.
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            // Because a setter is supplied, deserialization writes the parsed value through the
            // property after the object is created. If the JSON omits "conditionPublisher", the
            // setter is not called and the property keeps its constructed value.
            JsonPropertyInfoValues<int> info5 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("ConditionPublisher",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 5 holds ConditionPublisher.
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            // The binding flags include NonPublic as well as Public, so the attribute lookup still
            // finds ResetPublisher if its accessors become non-public. The setter lambda, however,
            // would then stop compiling.
            JsonPropertyInfoValues<int> info6 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("ResetPublisher",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 6 holds ResetPublisher.
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            // Like every int entry, DoorStatusPublisher round-trips as a bare JSON number; a value
            // of 0 is written as 0 unless the options' ignore rule drops default values.
            JsonPropertyInfoValues<int> info7 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("DoorStatusPublisher",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 7 holds DoorStatusPublisher.
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            // LockStatusPublisher follows the same shape. A fractional number such as 1.5 in input
            // cannot be read into this int and raises a JsonException.
            JsonPropertyInfoValues<int> info8 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("LockStatusPublisher",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 8 holds LockStatusPublisher.
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            // Wire name smartRelockPublisher differs from the C# name only in the case of the
            // first letter.
            JsonPropertyInfoValues<int> info9 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("SmartRelockPublisher",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 9 holds SmartRelockPublisher.
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

            // Declared as int with no converter attached, so a mode value travels as a bare number
            // such as 2 rather than as text. Any textual form in input raises a JsonException
            // unless the options allow reading numbers from strings.
            JsonPropertyInfoValues<int> info10 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("SmartRelockMode",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 10 holds SmartRelockMode.
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

            // The whole bit pattern round-trips as one signed decimal int. For example, bits 0 and
            // 2 set give 5 on the wire. A pattern with the top bit set is written as a negative
            // number such as -2147483648, and a value above 2147483647 in input raises a
            // JsonException instead of wrapping.
            JsonPropertyInfoValues<int> info11 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("BitField",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 11 holds BitField.
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);

            // The wire name keeps the same letters with only the first lowered, giving
            // "dotlSubscriber".
            JsonPropertyInfoValues<int> info12 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("DotlSubscriber",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 12 holds DotlSubscriber.
            properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);

            // Written as a bare int with no unit conversion, so the number on the wire is exactly
            // the number held by the property.
            JsonPropertyInfoValues<int> info13 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackDelay",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 13 holds PassbackDelay.
            properties[13] = JsonMetadataServices.CreatePropertyInfo(options, info13);

            // PassbackMode is carried as a plain int, the same as SmartRelockMode; no mapping
            // between numbers and names happens in this descriptor.
            JsonPropertyInfoValues<int> info14 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackMode",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 14 holds PassbackMode.
            properties[14] = JsonMetadataServices.CreatePropertyInfo(options, info14);

            // PassbackForgive is an int here, not a bool, so JSON true or false in input raises a
            // JsonException; only numbers such as 0 or 1 are accepted.
            JsonPropertyInfoValues<int> info15 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackForgive",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 15 holds PassbackForgive.
            properties[15] = JsonMetadataServices.CreatePropertyInfo(options, info15);

            // PassbackZoneIn and PassbackZoneOut are separate ints with separate wire names. Each
            // is set independently on read, so JSON carrying only one of them leaves the other at
            // its constructed value.
            JsonPropertyInfoValues<int> info16 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackZoneIn",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 16 holds PassbackZoneIn.
            properties[16] = JsonMetadataServices.CreatePropertyInfo(options, info16);

            // Mirror of the previous entry under the wire name "passbackZoneOut".
            JsonPropertyInfoValues<int> info17 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PassbackZoneOut",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 17 holds PassbackZoneOut; it is the last AccessServicePoint int before the
            // list-typed entry.
            properties[17] = JsonMetadataServices.CreatePropertyInfo(options, info17);

            // This is the only collection entry. Converter null lets the options supply the
            // List<int> converter, so the wire form is a JSON array of numbers such as [1, 2, 3].
            // On read, unless the options ask to populate existing objects, a new list is built
            // from the array and handed to the setter. The ! operators only silence nullable
            // warnings and do not stop a null from flowing through.
            JsonPropertyInfoValues<List<int>> info18 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(AccessServicePoint),
                Converter = null,
                Getter = static obj => ((AccessServicePoint)obj).LockSchedule!,
                Setter = static (obj, value) => ((AccessServicePoint)obj).LockSchedule = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "LockSchedule",
                JsonPropertyName = "lockSchedule",
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("LockSchedule",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(List<int>), Array.Empty<Type>(), null)
            };
            // Slot 18 holds LockSchedule; its nullability flags are adjusted on the created
            // descriptor immediately after creation.
            properties[18] = JsonMetadataServices.CreatePropertyInfo(options, info18);
            // Marks the getter as non-nullable. When the options enable
            // RespectNullableAnnotations, serializing an instance whose LockSchedule is null
            // raises a JsonException. Otherwise a null value is written as JSON null.
            properties[18].IsGetNullable = false;
            // Marks the setter the same way. With RespectNullableAnnotations on, "lockSchedule":
            // null in input raises a JsonException instead of storing null; with it off, null is
            // assigned. The int entries need neither flag because an int can never be null.
            properties[18].IsSetNullable = false;

            // PrivilegeSlot resumes the int pattern and is the second-to-last member declared on
            // AccessServicePoint in this list.
            JsonPropertyInfoValues<int> info19 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("PrivilegeSlot",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 19 holds PrivilegeSlot.
            properties[19] = JsonMetadataServices.CreatePropertyInfo(options, info19);

            // FirstInDelay, like PassbackDelay, carries its number unchanged; it is the last
            // AccessServicePoint member in the array.
            JsonPropertyInfoValues<int> info20 = new()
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
                AttributeProviderFactory = static () => typeof(AccessServicePoint).GetProperty("FirstInDelay",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 20 closes the block of AccessServicePoint's own members; every later slot is
            // declared on BasePoint.
            properties[20] = JsonMetadataServices.CreatePropertyInfo(options, info20);

            // This is the first BasePoint entry. DeclaringType and the casts switch to BasePoint,
            // so getters 21 to 32 only succeed on objects that are BasePoint instances. The wire
            // name is "type" rather than "pointType", so JSON written here carries the point type
            // under the key "type", and input must use that key for the value to be bound.
            JsonPropertyInfoValues<string> info21 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(string), Array.Empty<Type>(), null)
            };
            // Slot 21 holds PointType, the first of the string-typed entries.
            properties[21] = JsonMetadataServices.CreatePropertyInfo(options, info21);
            // With RespectNullableAnnotations on, serializing an instance with a null PointType
            // raises a JsonException instead of writing null.
            properties[21].IsGetNullable = false;
            // Likewise, "type": null in input is rejected under RespectNullableAnnotations; with
            // it off, null is stored in PointType.
            properties[21].IsSetNullable = false;

            // Index is written as "index". Its casts target BasePoint, not AccessServicePoint, so
            // the same lambdas would serve any BasePoint instance.
            JsonPropertyInfoValues<int> info22 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 22 holds Index.
            properties[22] = JsonMetadataServices.CreatePropertyInfo(options, info22);

            // RecordInfo is a plain int on the wire under "recordInfo", with no flag or bit
            // interpretation applied here.
            JsonPropertyInfoValues<int> info23 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 23 holds RecordInfo.
            properties[23] = JsonMetadataServices.CreatePropertyInfo(options, info23);

            // DeviceId and PointId are independent ints. Each is read and written on its own, and
            // nothing in these descriptors checks them against each other.
            JsonPropertyInfoValues<int> info24 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 24 holds DeviceId.
            properties[24] = JsonMetadataServices.CreatePropertyInfo(options, info24);

            // PointId maps to "pointId"; a missing key leaves the constructed value in place.
            JsonPropertyInfoValues<int> info25 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 25 holds PointId.
            properties[25] = JsonMetadataServices.CreatePropertyInfo(options, info25);

            // The wire name "pointRefNo" keeps the abbreviation exactly as in the property name,
            // apart from the lowered first letter.
            JsonPropertyInfoValues<int> info26 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 26 holds PointRefNo.
            properties[26] = JsonMetadataServices.CreatePropertyInfo(options, info26);

            // PointDriver is carried as an int with no enum or text form, so input such as
            // "pointDriver": "x" raises a JsonException.
            JsonPropertyInfoValues<int> info27 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 27 holds PointDriver.
            properties[27] = JsonMetadataServices.CreatePropertyInfo(options, info27);

            // The wire name adds an i prefix, so PointFlag maps to "iPointFlag". JSON using
            // "pointFlag" leaves the property unset even with case-insensitive matching, because
            // the two names differ by more than case.
            JsonPropertyInfoValues<int> info28 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 28 holds PointFlag.
            properties[28] = JsonMetadataServices.CreatePropertyInfo(options, info28);

            // PointStatus follows the same i-prefixed naming and travels as "iPointStatus".
            JsonPropertyInfoValues<int> info29 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 29 holds PointStatus.
            properties[29] = JsonMetadataServices.CreatePropertyInfo(options, info29);

            // PointTick is written as "iPointTick" and, being an int, is limited to the signed
            // 32-bit range; larger input values raise a JsonException.
            JsonPropertyInfoValues<int> info30 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(int), Array.Empty<Type>(), null)
            };
            // Slot 30 holds PointTick, the last serialized entry; the two remaining slots never
            // appear in JSON.
            properties[30] = JsonMetadataServices.CreatePropertyInfo(options, info30);

            // Getter, setter and wire name are all null, and IgnoreCondition is Always. The
            // property is listed so the metadata knows it exists, but it is never written, and a
            // matching key in input is not bound to it. Removing the ignore rule would also
            // require supplying a getter and setter.
            JsonPropertyInfoValues<string> info31 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic,
                    null, typeof(string), Array.Empty<Type>(), null)
            };
            // Slot 31 holds the ignored Description entry.
            properties[31] = JsonMetadataServices.CreatePropertyInfo(options, info31);
            // Records the getter as non-nullable to match the property's declared annotation;
            // because the entry is always ignored, this has no effect on reading or writing.
            properties[31].IsGetNullable = false;
            // Same for the setter, which is absent, so no null check can ever run through it.
            properties[31].IsSetNullable = false;

            // IsEmpty is described with type object, and its attribute provider returns null, so
            // no reflection lookup happens and no attributes on it are consulted. It is also
            // always ignored, so whatever it reports never reaches the JSON and input cannot set
            // it.
            JsonPropertyInfoValues<object> info32 = new()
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
                AttributeProviderFactory = static () => null
            };
            // Slot 32 fills the last position, so indices 0 to 32 are all assigned before the
            // array is returned.
            properties[32] = JsonMetadataServices.CreatePropertyInfo(options, info32);

            // Hands back the complete list. Entries 31 and 32 are present but take no part in
            // reading or writing, so JSON output holds at most 31 keys per point.
            return properties;
        }
        #endregion
    }
}
