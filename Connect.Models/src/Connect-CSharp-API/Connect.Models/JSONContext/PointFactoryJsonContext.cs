/*
 * Describes to System.Text.Json how a TamperPoint is read from and written to JSON, using typed
 * accessor delegates instead of reflection-based member access. TamperPointPropInit builds one
 * JsonPropertyInfo per member from a JsonPropertyInfoValues record. Each record holds a getter and
 * setter delegate, the C# name, the JSON key and an ignore rule. The entries are returned as an
 * array whose order is the order properties are written. The five members declared on TamperPoint
 * come first, followed by the twelve inherited from BasePoint, two of which are always ignored.
 * Nullable annotations are off for this file, so its reference types carry no nullability markers.
 */
#nullable disable annotations

namespace Connect.Models.JSONContext;

/// <summary>
/// Used by JsonSerializer for Point Factory
/// </summary>
internal partial class PointFactoryJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
{
/// <summary>
/// Typed metadata for TamperPoint that callers can pass to JsonSerializer overloads taking a
/// JsonTypeInfo&lt;T&gt;. It has only a getter, so it can be assigned only during construction and
/// is not replaced afterwards.
/// </summary>
public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Points.TamperPoint> TamperPoint { get; }

/// <summary>
/// Returns the member list for TamperPoint under the given options, with every entry created
/// against that options instance. For example, a TamperPoint with InputSubscriberList 3 and Index 7
/// is written beginning {"inputSubscriberList":3, and "index":7 appears after the five TamperPoint
/// keys and "type", because slots are filled in the order members should be written.
/// </summary>
private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] TamperPointPropInit(global::System.Text.Json.JsonSerializerOptions options)
{
    // The length must equal the number of slots assigned below: 17, indices 0 to 16. Adding a
    // member without growing the array throws IndexOutOfRangeException at the new assignment, and
    // growing it without filling the slot leaves a null entry.
    var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[17];

    // InputSubscriberList is declared on TamperPoint itself and uses the key inputSubscriberList.
    // The key is given explicitly here, so the options' PropertyNamingPolicy is not applied to it.
    var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        // With Converter null, the int converter comes from the options. IgnoreCondition and
        // NumberHandling left at default defer to the options' DefaultIgnoreCondition and
        // NumberHandling, so a quoted "5" is rejected unless the options allow reading numbers
        // from strings.
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.TamperPoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.TamperPoint)obj).InputSubscriberList,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.TamperPoint)obj).InputSubscriberList = value!,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "InputSubscriberList",
        JsonPropertyName = "inputSubscriberList",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.TamperPoint).GetProperty("InputSubscriberList", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    // CreatePropertyInfo binds the values to the options. The getter and setter cast the boxed
    // object to TamperPoint, so this entry works only on TamperPoint instances.
    properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

    // Same shape as the entry above with the key tamperResponseTime. Only PropertyName,
    // JsonPropertyName, the declared type and the accessor delegates differ between the int
    // entries, so a new int member can follow this pattern.
    var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.TamperPoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.TamperPoint)obj).TamperResponseTime,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.TamperPoint)obj).TamperResponseTime = value!,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "TamperResponseTime",
        JsonPropertyName = "tamperResponseTime",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.TamperPoint).GetProperty("TamperResponseTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    // Slot 1 puts tamperResponseTime second in written JSON. On reading, keys are matched by name,
    // so their order in the input does not matter.
    properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

    var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        // The setter assigns an int, so a JSON null for tamperHoldTime fails to convert and throws
        // a JsonException instead of clearing the value, because int cannot hold null.
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.TamperPoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.TamperPoint)obj).TamperHoldTime,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.TamperPoint)obj).TamperHoldTime = value!,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "TamperHoldTime",
        JsonPropertyName = "tamperHoldTime",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.TamperPoint).GetProperty("TamperHoldTime", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info2);

    var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        // AttributeProviderFactory looks the property up by its C# name and exact type, public or
        // non-public, with no index parameters. It is a delegate, so the reflection runs only when
        // attribute data is requested. If the property is renamed or retyped without updating this
        // string, the lookup returns null.
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.TamperPoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.TamperPoint)obj).InactivityReportDelay,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.TamperPoint)obj).InactivityReportDelay = value!,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "InactivityReportDelay",
        JsonPropertyName = "inactivityReportDelay",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.TamperPoint).GetProperty("InactivityReportDelay", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info3);

    // InactivityReportPrescaler is the last member declared on TamperPoint. Every entry after it
    // is inherited from BasePoint.
    var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.TamperPoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.TamperPoint)obj).InactivityReportPrescaler,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.TamperPoint)obj).InactivityReportPrescaler = value!,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "InactivityReportPrescaler",
        JsonPropertyName = "inactivityReportPrescaler",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.TamperPoint).GetProperty("InactivityReportPrescaler", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info4);

    // PointType is declared on BasePoint and uses the key type, not a form of its C# name, so JSON
    // exchanged with this model must use type. Its getter and setter cast to BasePoint, so a
    // TamperPoint reaching them has to be a BasePoint.
    var info5 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointType = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "PointType",
        JsonPropertyName = "type",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(string), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[5] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info5);
    // Clearing both flags marks PointType as non-nullable. When the options enable
    // RespectNullableAnnotations, writing a null PointType or reading a JSON null into it throws a
    // JsonException. Otherwise null passes through unchecked.
    properties[5].IsGetNullable = false;
    properties[5].IsSetNullable = false;

    // Index, DeviceId, PointId, PointRefNo and PointDriver follow, each keyed by the camel-cased
    // C# name. All are int, so each expects a JSON number under the same NumberHandling rule as
    // the TamperPoint members.
    var info6 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).Index,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).Index = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "Index",
        JsonPropertyName = "index",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    // Slot 6 places index directly after type in written output.
    properties[6] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info6);

    var info7 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).RecordInfo,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).RecordInfo = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "RecordInfo",
        JsonPropertyName = "recordInfo",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[7] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info7);

    var info8 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        // DeviceId uses the key deviceId. As with the other int members, a missing key leaves
        // whatever value the constructed object already holds, since the setter runs only when the
        // key is present.
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).DeviceId,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).DeviceId = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "DeviceId",
        JsonPropertyName = "deviceId",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[8] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info8);

    // PointId uses the key pointId. Its getter reads through the BasePoint cast, so the value
    // written is whatever BasePoint currently holds.
    var info9 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointId,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointId = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "PointId",
        JsonPropertyName = "pointId",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[9] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info9);

    // PointRefNo uses the key pointRefNo and occupies slot 10.
    var info10 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointRefNo,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointRefNo = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "PointRefNo",
        JsonPropertyName = "pointRefNo",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[10] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info10);

    // PointDriver uses the key pointDriver. It is the last BasePoint member whose key is the
    // camel-cased C# name.
    var info11 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointDriver,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointDriver = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "PointDriver",
        JsonPropertyName = "pointDriver",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[11] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info11);

    // PointFlag, PointStatus and PointTick are written with an i prefix: iPointFlag, iPointStatus
    // and iPointTick. These keys are not derived from the C# names, so input using pointFlag would
    // not match.
    var info12 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointFlag,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointFlag = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "PointFlag",
        JsonPropertyName = "iPointFlag",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[12] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info12);

    // PointStatus uses the key iPointStatus. On reading, a JSON object with "iPointStatus":2 sets
    // PointStatus to 2.
    var info13 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointStatus,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointStatus = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "PointStatus",
        JsonPropertyName = "iPointStatus",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[13] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info13);

    // PointTick uses the key iPointTick in slot 14, the last member that is read and written.
    var info14 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
    {
        IsProperty = true,
        IsPublic = true,
        IsVirtual = false,
        DeclaringType = typeof(global::Connect.Models.REST.Points.BasePoint),
        Converter = null,
        Getter = static obj => ((global::Connect.Models.REST.Points.BasePoint)obj).PointTick,
        Setter = static (obj, value) => ((global::Connect.Models.REST.Points.BasePoint)obj).PointTick = value,
        IgnoreCondition = default,
        HasJsonInclude = false,
        IsExtensionData = false,
        NumberHandling = default,
        PropertyName = "PointTick",
        JsonPropertyName = "iPointTick",
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(int), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[14] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info14);

    // Description is listed but excluded. JsonIgnoreCondition.Always keeps it out of both written
    // and read JSON, so it has no getter, setter or JSON key, and the options' ignore settings
    // cannot bring it back.
    var info15 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
        NumberHandling = default,
        PropertyName = "Description",
        JsonPropertyName = null,
        AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Points.BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, binder: null, typeof(string), global::System.Type.EmptyTypes, modifiers: null),
    };

    properties[15] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info15);
    // These flags mirror PointType but have no effect while the member is always ignored.
    properties[15].IsGetNullable = false;
    properties[15].IsSetNullable = false;

    // IsEmpty is typed as object, and its attribute lookup returns null, so no attribute data is
    // read for it. Like Description, it is always ignored, so it is never written and never
    // assigned from input.
    var info16 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<object>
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
        NumberHandling = default,
        PropertyName = "IsEmpty",
        JsonPropertyName = null,
        AttributeProviderFactory = static () => null,
    };

    // Slot 16 is the last index, matching the array length of 17.
    properties[16] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<object>(options, info16);

    // The array is returned as built, and its index order is the order in which members are
    // written.
    return properties;
}
}
