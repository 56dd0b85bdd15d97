/*
 * Supplies System.Text.Json with the property metadata it needs to read and write TriggerPoint
 * objects, as one part of the partial PointListContractJsonContext serializer context.
 * TriggerPointPropInit builds a fixed array of 22 JsonPropertyInfo entries. The first ten are
 * members declared on TriggerPoint and the next twelve are members declared on BasePoint, the last
 * two of which are always ignored. Each entry pairs a C# property with its JSON name and with
 * static getter and setter delegates that cast the boxed instance and access the property
 * directly. The options argument is shared by every entry, so each entry resolves its converter
 * from that one JsonSerializerOptions instance.
 */
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Inputs.Requests;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.LightControl;
using Connect.Models.REST.Outputs;
using Connect.Models.REST.Points;
using Connect.Models.REST.ProfessionalNetwork;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Connect.Models.JSONContext
{
    internal partial class PointListContractJsonContext : JsonSerializerContext
    {
        /// <summary>
        /// Builds a new array on each call. With default ordering, the serializer writes properties
        /// in array order, so the TriggerPoint members appear in the JSON before the BasePoint
        /// members. For example, "iniTriggerPublisher" comes first and "iPointTick" last, and the
        /// ignored entries are never written.
        /// </summary>
        private static JsonPropertyInfo[] TriggerPointPropInit(JsonSerializerOptions options)
        {
            // The size 22 must match the slots filled below (0 through 21). A slot left unfilled
            // would stay null, and assigning an index past 21 would throw
            // IndexOutOfRangeException.
            var properties = new JsonPropertyInfo[22];
            // Converter = null makes the int converter come from options. The getter and setter
            // cast obj to TriggerPoint, so passing any other type throws InvalidCastException.
            // AttributeProviderFactory is only invoked when attributes are requested. Its
            // GetProperty call matches the exact name, the return type int and no index
            // parameters, so renaming the property or changing its type without updating both the
            // string and the typeof makes that lookup return null.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).IniTriggerPublisher,
                Setter = static (obj, value) => ((TriggerPoint)obj).IniTriggerPublisher = value,
                PropertyName = "IniTriggerPublisher",
                JsonPropertyName = "iniTriggerPublisher",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("IniTriggerPublisher", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // ActivationMode is an int, so no nullability flags are set. When "activationMode" is
            // absent from the input, the setter is not called and the instance keeps whatever
            // value it was constructed with.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).ActivationMode,
                Setter = static (obj, value) => ((TriggerPoint)obj).ActivationMode = value,
                PropertyName = "ActivationMode",
                JsonPropertyName = "activationMode",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("ActivationMode", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // Entries 2 through 8 repeat the same int pattern. They differ only in the accessed
            // member, the JSON name and the name string used by the attribute lookup, so all three
            // must refer to the same property.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).ValidationDelay,
                Setter = static (obj, value) => ((TriggerPoint)obj).ValidationDelay = value,
                PropertyName = "ValidationDelay",
                JsonPropertyName = "validationDelay",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("ValidationDelay", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[3] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).ValidationSignalSubscriber,
                Setter = static (obj, value) => ((TriggerPoint)obj).ValidationSignalSubscriber = value,
                PropertyName = "ValidationSignalSubscriber",
                JsonPropertyName = "validationSignalSubscriber",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("ValidationSignalSubscriber", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // PreactivationDelay maps to "preactivationDelay". Name matching on read is
            // case-sensitive unless options.PropertyNameCaseInsensitive is enabled, so
            // "PreActivationDelay" in the input would not bind here by default.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).PreactivationDelay,
                Setter = static (obj, value) => ((TriggerPoint)obj).PreactivationDelay = value,
                PropertyName = "PreactivationDelay",
                JsonPropertyName = "preactivationDelay",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("PreactivationDelay", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[5] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).PreactivationSignalSubscriber,
                Setter = static (obj, value) => ((TriggerPoint)obj).PreactivationSignalSubscriber = value,
                PropertyName = "PreactivationSignalSubscriber",
                JsonPropertyName = "preactivationSignalSubscriber",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("PreactivationSignalSubscriber", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[6] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).BeforeTerminationDelay,
                Setter = static (obj, value) => ((TriggerPoint)obj).BeforeTerminationDelay = value,
                PropertyName = "BeforeTerminationDelay",
                JsonPropertyName = "beforeTerminationDelay",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("BeforeTerminationDelay", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // Example of the read path: for input {"terminationDelay":5}, the serializer finds
            // this entry by its JSON name, converts 5 with the int converter and passes it to this
            // setter, which assigns TerminationDelay = 5 on the TriggerPoint being built.
            properties[7] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).TerminationDelay,
                Setter = static (obj, value) => ((TriggerPoint)obj).TerminationDelay = value,
                PropertyName = "TerminationDelay",
                JsonPropertyName = "terminationDelay",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("TerminationDelay", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[8] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).TerminationSignalSubscriber,
                Setter = static (obj, value) => ((TriggerPoint)obj).TerminationSignalSubscriber = value,
                PropertyName = "TerminationSignalSubscriber",
                JsonPropertyName = "terminationSignalSubscriber",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("TerminationSignalSubscriber", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // OperationSchedule is the only collection among these entries. With default
            // object-creation handling, reading builds a fresh List<int> from the JSON array and
            // replaces the whole list through the setter rather than adding to an existing one.
            properties[9] = JsonMetadataServices.CreatePropertyInfo<List<int>>(options, new JsonPropertyInfoValues<List<int>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(TriggerPoint),
                Converter = null,
                Getter = static obj => ((TriggerPoint)obj).OperationSchedule,
                Setter = static (obj, value) => ((TriggerPoint)obj).OperationSchedule = value,
                PropertyName = "OperationSchedule",
                JsonPropertyName = "operationSchedule",
                AttributeProviderFactory = static () => typeof(TriggerPoint).GetProperty("OperationSchedule", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(List<int>), Array.Empty<Type>(), null)
            });
            // Marks the getter as non-nullable. When options.RespectNullableAnnotations is
            // enabled, writing a TriggerPoint whose OperationSchedule is null fails instead of
            // emitting null.
            properties[9].IsGetNullable = false;
            // Marks the setter as non-nullable. Under the same option, a JSON null for
            // "operationSchedule" is rejected on read. With the option off, null is assigned.
            properties[9].IsSetNullable = false;
            // From here on, DeclaringType is BasePoint and the delegates cast to BasePoint, so
            // these accessors work on the TriggerPoint instance through its BasePoint members.
            // PointType is read and written under the JSON name "type", not its camel-cased C#
            // name, so payloads must use "type".
            properties[10] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointType,
                Setter = static (obj, value) => ((BasePoint)obj).PointType = value,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(string), Array.Empty<Type>(), null)
            });
            // Like OperationSchedule, PointType is treated as non-nullable: with
            // RespectNullableAnnotations enabled, a null PointType cannot be written and a JSON
            // null for "type" cannot be read.
            properties[10].IsGetNullable = false;
            properties[10].IsSetNullable = false;
            // Index and the entries through PointDriver are plain int members of BasePoint whose
            // JSON names are their camel-cased C# names.
            properties[11] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).Index,
                Setter = static (obj, value) => ((BasePoint)obj).Index = value,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[12] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((BasePoint)obj).RecordInfo = value,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[13] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((BasePoint)obj).DeviceId = value,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // PointId, DeviceId and PointRefNo are separate int fields in the JSON. Nothing here
            // relates or validates them against each other; each one is copied as-is.
            properties[14] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointId,
                Setter = static (obj, value) => ((BasePoint)obj).PointId = value,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[15] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((BasePoint)obj).PointRefNo = value,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[16] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((BasePoint)obj).PointDriver = value,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // PointFlag, PointStatus and PointTick carry an "i" prefix in JSON ("iPointFlag",
            // "iPointStatus", "iPointTick") that their C# names lack. Renaming either side
            // requires keeping these strings in step, or the value is silently left unbound on
            // read.
            properties[17] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((BasePoint)obj).PointFlag = value,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            properties[18] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((BasePoint)obj).PointStatus = value,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // PointTick is the last serialized BasePoint member. Entries 20 and 21 below are kept
            // in the metadata only so that they are known and excluded.
            properties[19] = JsonMetadataServices.CreatePropertyInfo<int>(options, new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointTick,
                Setter = static (obj, value) => ((BasePoint)obj).PointTick = value,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(int), Array.Empty<Type>(), null)
            });
            // Description is listed but never written or read. IgnoreCondition is Always, there is
            // no getter or setter, and there is no JSON name. A matching key in the input is
            // handled like any unmapped member, which is skipped by default and fails only when
            // options disallow unmapped members.
            properties[20] = JsonMetadataServices.CreatePropertyInfo<string>(options, new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                PropertyName = "Description",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, typeof(string), Array.Empty<Type>(), null)
            });
            // These flags mirror the other reference-typed entries. Because the property is always
            // ignored, they are not consulted while reading or writing.
            properties[20].IsGetNullable = false;
            properties[20].IsSetNullable = false;
            // IsEmpty is also always ignored and has no accessors. Its attribute factory returns
            // null instead of looking up a property, so no attributes are ever reported for it.
            // Typing it as object means no type-specific converter is needed.
            properties[21] = JsonMetadataServices.CreatePropertyInfo<object>(options, new JsonPropertyInfoValues<object>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null
            });
            // The caller receives the array as built. The count and slot order fixed above are
            // what the serializer relies on for property lookup and write order.
            return properties;
        }
    }
}
