/*
 * Tells System.Text.Json, without reflection-based discovery, how each property of a DriverPoint
 * is read, written and named in JSON. The serializer context it belongs to covers
 * PointListContract and List<IBasePoint> and is configured for compact, camelCase-policy output.
 * DriverPointPropInit builds the descriptions in a fixed order: first DriverPoint's thirteen int
 * properties under their uppercase names, then properties declared on BasePoint (mostly
 * lowercase-initial keys, three with an extra i prefix), then two that are excluded from JSON.
 * Each description pairs a casting getter and setter with an on-demand reflection lookup, and
 * JsonMetadataServices.CreatePropertyInfo binds it to the options passed in. No state is kept
 * between calls, and each call returns a new array.
 */
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace Connect.Models.JSONContext
{
    [JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
    [JsonSerializable(typeof(PointListContract))]
    [JsonSerializable(typeof(List<IBasePoint>))]
    internal partial class PointListContractJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Returns 25 property descriptions for DriverPoint. Indices 0–12 hold DriverPoint's own
        /// int properties, 13–22 hold serialized properties declared on BasePoint, and 23–24 hold
        /// BasePoint properties excluded from JSON. Each call creates new descriptor objects tied
        /// to the given options, so the result belongs to that options instance; this method caches
        /// nothing.
        /// </summary>
        private static JsonPropertyInfo[] DriverPointPropInit(JsonSerializerOptions options)
        {
            // The size 25 must match the index sequence assigned below. Adding a property without
            // growing the array would raise IndexOutOfRangeException at the extra assignment.
            // Growing the array without filling the new slot would leave a null entry in the
            // returned array.
            JsonPropertyInfo[] array = new JsonPropertyInfo[25];
            // This int descriptor variable is reused for every int property of both DriverPoint
            // and BasePoint. Each later block assigns a fresh object before passing it on, so
            // changing one block's settings does not touch an entry already placed in the array.
            JsonPropertyInfoValues<int> info = default(JsonPropertyInfoValues<int>);
            info.IsProperty = true;
            info.IsPublic = true;
            info.IsVirtual = false;
            info.DeclaringType = typeof(DriverPoint);
            info.Converter = null;
            // The getter receives the target as object and casts it to DriverPoint, so any object
            // that is not a DriverPoint raises InvalidCastException. When writing, it supplies the
            // current CRI value to the int converter.
            info.Getter = (object obj) => ((DriverPoint)obj).CRI;
            // Used when reading: the JSON token is converted to int and then stored through the
            // same cast. A number outside the Int32 range, or one with a fraction such as 1.5,
            // fails the read with a JsonException and never reaches this setter.
            info.Setter = delegate (object obj, int value)
            {
                ((DriverPoint)obj).CRI = value;
            };
            // A null ignore condition defers to the options' default ignore rules. With default
            // options, a CRI value of 0 is still written rather than skipped.
            info.IgnoreCondition = null;
            info.HasJsonInclude = false;
            info.IsExtensionData = false;
            // Null number handling also defers to the options. With default options the value must
            // be a JSON number, so a quoted "5" for CRI is rejected instead of being parsed.
            info.NumberHandling = null;
            info.PropertyName = "CRI";
            // The C# name and the JSON key are both CRI, so the key appears in uppercase exactly
            // as listed. Reading matches this key case-sensitively unless the options enable
            // case-insensitive property matching.
            info.JsonPropertyName = "CRI";
            // The reflection lookup sits inside a lambda, so it runs only when the attribute
            // provider is requested. It looks for a CRI instance property on DriverPoint, public
            // or not, typed int, with no index parameters. If no such property exists, GetProperty
            // returns null.
            info.AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("CRI", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null);
            // CreatePropertyInfo turns the value bag into a JsonPropertyInfo tied to these
            // options. Slot 0 puts CRI first in the sequence of properties for a DriverPoint.
            array[0] = JsonMetadataServices.CreatePropertyInfo(options, info);
            // CRO at slot 1 follows the same shape. The blocks up to slot 12 repeat it, changing
            // only the property name, and each keeps its uppercase C# name as the JSON key.
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).CRO,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).CRO = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "CRO",
                JsonPropertyName = "CRO",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("CRO", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[1] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).TPR,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).TPR = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "TPR",
                JsonPropertyName = "TPR",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("TPR", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // TPR takes slot 2, after CRO.
            array[2] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).IN1,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).IN1 = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IN1",
                JsonPropertyName = "IN1",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("IN1", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // IN1 through IN4 fill slots 3 to 6 in numeric order.
            array[3] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).IN2,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).IN2 = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IN2",
                JsonPropertyName = "IN2",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("IN2", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[4] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).IN3,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).IN3 = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IN3",
                JsonPropertyName = "IN3",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("IN3", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[5] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).IN4,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).IN4 = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IN4",
                JsonPropertyName = "IN4",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("IN4", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // IN4 closes the IN group at slot 6; OC1 starts at slot 7.
            array[6] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).OC1,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).OC1 = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OC1",
                JsonPropertyName = "OC1",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("OC1", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[7] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).OC2,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).OC2 = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OC2",
                JsonPropertyName = "OC2",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("OC2", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // OC2 takes slot 8. The next two slots go to RLY and BUZ before OC3 and OC4, so the OC
            // group is not contiguous.
            array[8] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).RLY,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).RLY = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RLY",
                JsonPropertyName = "RLY",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("RLY", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[9] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).BUZ,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).BUZ = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "BUZ",
                JsonPropertyName = "BUZ",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("BUZ", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // BUZ sits at slot 10, between RLY and OC3. The slot index, not the name, fixes each
            // property's position in the sequence.
            array[10] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).OC3,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).OC3 = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OC3",
                JsonPropertyName = "OC3",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("OC3", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[11] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(DriverPoint),
                Converter = null,
                Getter = (object obj) => ((DriverPoint)obj).OC4,
                Setter = delegate (object obj, int value)
                {
                    ((DriverPoint)obj).OC4 = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "OC4",
                JsonPropertyName = "OC4",
                AttributeProviderFactory = () => typeof(DriverPoint).GetProperty("OC4", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // OC4 at slot 12 is the last property declared on DriverPoint. Every later entry is
            // declared on BasePoint.
            array[12] = JsonMetadataServices.CreatePropertyInfo(options, info);
            // A separate string-typed descriptor is needed because JsonPropertyInfoValues is
            // generic over the property type. PointType is the only string property here that is
            // actually serialized.
            JsonPropertyInfoValues<string> info2 = default(JsonPropertyInfoValues<string>);
            info2.IsProperty = true;
            info2.IsPublic = true;
            info2.IsVirtual = false;
            // From here on the getters and setters cast to BasePoint. That cast succeeds for a
            // DriverPoint object only if DriverPoint derives from BasePoint.
            info2.DeclaringType = typeof(BasePoint);
            info2.Converter = null;
            info2.Getter = (object obj) => ((BasePoint)obj).PointType;
            info2.Setter = delegate (object obj, string value)
            {
                ((BasePoint)obj).PointType = value;
            };
            info2.IgnoreCondition = null;
            info2.HasJsonInclude = false;
            info2.IsExtensionData = false;
            info2.NumberHandling = null;
            info2.PropertyName = "PointType";
            // The JSON key "type" is unrelated to the C# name PointType. A payload carrying
            // "pointType" would therefore not fill this property. At slot 13, this key comes after
            // all thirteen DriverPoint keys.
            info2.JsonPropertyName = "type";
            info2.AttributeProviderFactory = () => typeof(BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null);
            array[13] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            // These two flags mark PointType as non-nullable for both writing and reading. They
            // take effect only when the options respect nullable annotations. In that case a JSON
            // null for "type", or a null PointType on write, raises a JsonException.
            array[13].IsGetNullable = false;
            array[13].IsSetNullable = false;
            // Index is the first of nine BasePoint int properties (slots 14–22). The first six use
            // lowercase-initial keys: index, recordInfo, deviceId, pointId, pointRefNo and
            // pointDriver.
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).Index,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).Index = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[14] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).RecordInfo,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).RecordInfo = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[15] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).DeviceId,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).DeviceId = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // DeviceId travels as "deviceId" at slot 16, and PointId follows at slot 17.
            array[16] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).PointId,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).PointId = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[17] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).PointRefNo,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).PointRefNo = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // PointRefNo at slot 18 uses the key "pointRefNo".
            array[18] = JsonMetadataServices.CreatePropertyInfo(options, info);
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).PointDriver,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).PointDriver = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[19] = JsonMetadataServices.CreatePropertyInfo(options, info);
            // Here the key is "iPointFlag", not "pointFlag", so it cannot be derived from the
            // property name; PointStatus and PointTick below follow the same pattern. With default
            // options, a payload that uses "pointFlag" leaves this property at the value it
            // already had.
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).PointFlag,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).PointFlag = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[20] = JsonMetadataServices.CreatePropertyInfo(options, info);
            // PointStatus is written and read as "iPointStatus" at slot 21.
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).PointStatus,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).PointStatus = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[21] = JsonMetadataServices.CreatePropertyInfo(options, info);
            // PointTick at slot 22 uses "iPointTick" and is the last entry with a getter and
            // setter.
            info = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = (object obj) => ((BasePoint)obj).PointTick,
                Setter = delegate (object obj, int value)
                {
                    ((BasePoint)obj).PointTick = value;
                },
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = () => typeof(BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            array[22] = JsonMetadataServices.CreatePropertyInfo(options, info);
            // Description gets its own string descriptor with null getter and setter. Nothing can
            // read or write its value through this entry.
            JsonPropertyInfoValues<string> info3 = default(JsonPropertyInfoValues<string>);
            info3.IsProperty = true;
            info3.IsPublic = true;
            info3.IsVirtual = false;
            info3.DeclaringType = typeof(BasePoint);
            info3.Converter = null;
            info3.Getter = null;
            info3.Setter = null;
            // Always excludes Description in both directions. Output never contains it, and an
            // input key for it is treated like any unmapped key.
            info3.IgnoreCondition = JsonIgnoreCondition.Always;
            info3.HasJsonInclude = false;
            info3.IsExtensionData = false;
            info3.NumberHandling = null;
            info3.PropertyName = "Description";
            // No JSON key is given, since an always-ignored property is neither written nor
            // matched on input.
            info3.JsonPropertyName = null;
            // This lookup asks for a string-typed Description property on BasePoint, rather than
            // the int type used by the lookups above.
            info3.AttributeProviderFactory = () => typeof(BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null);
            array[23] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            array[23].IsGetNullable = false;
            array[23].IsSetNullable = false;
            // IsEmpty is described with object as its type, unlike every other entry here, which
            // uses int or string.
            JsonPropertyInfoValues<object> info4 = default(JsonPropertyInfoValues<object>);
            info4.IsProperty = true;
            info4.IsPublic = true;
            info4.IsVirtual = false;
            info4.DeclaringType = typeof(BasePoint);
            info4.Converter = null;
            info4.Getter = null;
            info4.Setter = null;
            info4.IgnoreCondition = JsonIgnoreCondition.Always;
            info4.HasJsonInclude = false;
            info4.IsExtensionData = false;
            info4.NumberHandling = null;
            info4.PropertyName = "IsEmpty";
            info4.JsonPropertyName = null;
            // This provider returns null unconditionally, so no reflection lookup runs and no
            // attributes are reported for IsEmpty.
            info4.AttributeProviderFactory = () => null;
            // The explicit <object> type argument matches info4. As with Description, the Always
            // condition keeps IsEmpty out of both output and input.
            array[24] = JsonMetadataServices.CreatePropertyInfo<object>(options, info4);
            // The returned array is in slot order: DriverPoint's thirteen fields, then ten
            // serialized BasePoint fields, then the two ignored ones.
            return array;
        }
    }
}
