/*
 * Builds the System.Text.Json property metadata for ReaderPoint, so the serializer can read and
 * write it through direct property access instead of runtime reflection over its members.
 * ReaderPointPropInit fills a fixed array of 24 JsonPropertyInfo entries. The first twelve go
 * through casts to ReaderPoint and the last twelve through casts to BasePoint, and each one pairs
 * a C# property with the JSON key used on the wire. Every entry is bound to the options passed in,
 * so any field left at default or null falls back to those options. Two BasePoint members are
 * registered but kept out of JSON, and one byte array member uses its own converter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.Points;

namespace Connect.Models.JSONContext
{
    /// <summary>
    /// Source-generated JSON context used for AOT-compatible and trimmed serialization.
    /// </summary>
    internal partial class PointListContractJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Called with the options that own ReaderPoint's type metadata, and returns the whole
        /// property list in slot order. When no property sets an explicit order, the serializer
        /// keeps this order, so the ReaderPoint keys are written before the BasePoint keys. Each
        /// entry follows one pattern: it describes the property in a
        /// JsonPropertyInfoValues&lt;T&gt;, then CreatePropertyInfo turns that description into a
        /// JsonPropertyInfo for these options.
        /// </summary>
        private static JsonPropertyInfo[] ReaderPointPropInit(JsonSerializerOptions options)
        {
            // The size must equal the number of slots filled below. Adding an entry without
            // raising it throws IndexOutOfRangeException at the new slot, and raising it without
            // filling the slot leaves a null element in the returned array.
            JsonPropertyInfo[] properties = new JsonPropertyInfo[24];
            // Getter and Setter are static lambdas that cast the boxed instance and touch the
            // property directly, so no reflection runs per value; passing an object of another
            // type throws InvalidCastException. A null Converter means the int converter is taken
            // from the options.
            JsonPropertyInfoValues<int> info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).ReaderSubscriberList,
                Setter = static (obj, value) => ((ReaderPoint)obj).ReaderSubscriberList = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ReaderSubscriberList",
                JsonPropertyName = "readerSubscriberList",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("ReaderSubscriberList", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            // Because IgnoreCondition is left at default, the options' DefaultIgnoreCondition
            // decides whether this value is written. For example, under WhenWritingDefault a
            // ReaderSubscriberList of 0 is left out of the output, while 5 is written as
            // "readerSubscriberList": 5.
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            // On read, keys match JsonPropertyName case-sensitively unless the options set
            // PropertyNameCaseInsensitive. With default options, an input key "ReaderMode" does
            // not match "readerMode" and is skipped as an unmapped member, so ReaderMode keeps its
            // constructed value.
            JsonPropertyInfoValues<int> info1 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).ReaderMode,
                Setter = static (obj, value) => ((ReaderPoint)obj).ReaderMode = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ReaderMode",
                JsonPropertyName = "readerMode",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("ReaderMode", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);
            // NumberHandling left at default means the options decide how numbers are parsed.
            // Under the default strict handling, a JSON string such as "3" for readerZone throws
            // JsonException, while AllowReadingFromString accepts it and sets ReaderZone to 3.
            JsonPropertyInfoValues<int> info2 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).ReaderZone,
                Setter = static (obj, value) => ((ReaderPoint)obj).ReaderZone = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ReaderZone",
                JsonPropertyName = "readerZone",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("ReaderZone", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            // The int converter range-checks input: a readerZone of 2147483648 is one past
            // int.MaxValue and fails with JsonException instead of wrapping to a negative value.
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);
            // AttributeProviderFactory only runs when attribute data for the property is
            // requested. It looks up an instance property by exact name, exact type int and no
            // index parameters, so if the property's type no longer matches, GetProperty returns
            // null and no attributes are found.
            JsonPropertyInfoValues<int> info3 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).ReaderDirection,
                Setter = static (obj, value) => ((ReaderPoint)obj).ReaderDirection = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ReaderDirection",
                JsonPropertyName = "readerDirection",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("ReaderDirection", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            // IsProperty and IsPublic record a public property rather than a field, and IsVirtual
            // false records that it is not overridable; all entries in this method use the same
            // three flags.
            JsonPropertyInfoValues<int> info4 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).KeypadMode,
                Setter = static (obj, value) => ((ReaderPoint)obj).KeypadMode = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "KeypadMode",
                JsonPropertyName = "keypadMode",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("KeypadMode", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);
            // A JSON null for keypadSchedule cannot be stored in an int, so deserialization throws
            // JsonException rather than setting 0; the same holds for every int and uint entry
            // here.
            JsonPropertyInfoValues<int> info5 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).KeypadSchedule,
                Setter = static (obj, value) => ((ReaderPoint)obj).KeypadSchedule = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "KeypadSchedule",
                JsonPropertyName = "keypadSchedule",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("KeypadSchedule", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);
            // When readerType is absent from the input, the setter is never called, so ReaderType
            // keeps whatever value the instance had after construction.
            JsonPropertyInfoValues<int> info6 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).ReaderType,
                Setter = static (obj, value) => ((ReaderPoint)obj).ReaderType = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ReaderType",
                JsonPropertyName = "readerType",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("ReaderType", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);
            // The only uint entry. The uint converter rejects negative input, so a baudRate of -1
            // throws JsonException, while values from 0 up to 4294967295, such as 9600, are
            // accepted.
            JsonPropertyInfoValues<uint> info7 = new JsonPropertyInfoValues<uint>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).BaudRate,
                Setter = static (obj, value) => ((ReaderPoint)obj).BaudRate = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BaudRate",
                JsonPropertyName = "baudRate",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("BaudRate", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(uint), [], null),
            };
            // The resulting property info uses the uint converter from the options, because this
            // entry sets no converter of its own.
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);
            JsonPropertyInfoValues<int> info8 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).DataLength,
                Setter = static (obj, value) => ((ReaderPoint)obj).DataLength = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DataLength",
                JsonPropertyName = "dataLength",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("DataLength", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);
            // UseEncryption is carried as an int, so the JSON value must be a number. A JSON true
            // or false for useEncryption fails to deserialize, and a 1 is stored as 1.
            JsonPropertyInfoValues<int> info9 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).UseEncryption,
                Setter = static (obj, value) => ((ReaderPoint)obj).UseEncryption = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UseEncryption",
                JsonPropertyName = "useEncryption",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("UseEncryption", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);
            // Here the JSON key differs from the C# name beyond casing. Input must use
            // "encryptDecryptKeyLength" to reach UncryptDecryptKeyLength, while the attribute
            // lookup below still searches for the C# name UncryptDecryptKeyLength.
            JsonPropertyInfoValues<int> info10 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = null,
                Getter = static obj => ((ReaderPoint)obj).UncryptDecryptKeyLength,
                Setter = static (obj, value) => ((ReaderPoint)obj).UncryptDecryptKeyLength = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "UncryptDecryptKeyLength",
                JsonPropertyName = "encryptDecryptKeyLength",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("UncryptDecryptKeyLength", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);
            // Unlike the other entries, this one supplies a converter, a new
            // ByteArrayFromIntArrayConverter passed through ExpandConverter with the options. It
            // replaces the serializer's default byte[] handling, which reads and writes a Base64
            // string. The cast to JsonConverter<byte[]> throws InvalidCastException while this
            // metadata is built if the returned converter does not handle byte[].
            JsonPropertyInfoValues<byte[]> info11 = new JsonPropertyInfoValues<byte[]>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ReaderPoint),
                Converter = (JsonConverter<byte[]>)ExpandConverter(typeof(byte[]), new global::Connect.Models.REST.Converters.ByteArrayFromIntArrayConverter(), options, true),
                Getter = static obj => ((ReaderPoint)obj).EncryptDecryptKey,
                Setter = static (obj, value) => ((ReaderPoint)obj).EncryptDecryptKey = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "EncryptDecryptKey",
                JsonPropertyName = "encryptDecryptKey",
                AttributeProviderFactory = static () => typeof(ReaderPoint).GetProperty("EncryptDecryptKey", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(byte[]), [], null),
            };
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);
            // IsGetNullable false marks the key as non-nullable. When the options enable
            // RespectNullableAnnotations, serializing a ReaderPoint whose EncryptDecryptKey is
            // null throws; with that option off, null is written as usual.
            properties[11].IsGetNullable = false;
            // IsSetNullable false does the same on read: under RespectNullableAnnotations, a JSON
            // null for encryptDecryptKey throws instead of assigning null.
            properties[11].IsSetNullable = false;
            // From here on every entry describes a BasePoint member and casts to BasePoint, which
            // succeeds for any instance whose type derives from BasePoint. The JSON key for
            // PointType is the short literal "type", not the camel-case form of the C# name.
            JsonPropertyInfoValues<string> info12 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointType,
                Setter = static (obj, value) => ((BasePoint)obj).PointType = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointType",
                JsonPropertyName = "type",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(string), [], null),
            };
            properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);
            // PointType is marked non-nullable for both reading and writing, so under
            // RespectNullableAnnotations a null PointType fails in either direction, in the same
            // way as EncryptDecryptKey.
            properties[12].IsGetNullable = false;
            properties[12].IsSetNullable = false;
            // Index and the plain int entries that follow use the options' int converter, number
            // handling and ignore defaults, like the ReaderPoint int entries above.
            JsonPropertyInfoValues<int> info13 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).Index,
                Setter = static (obj, value) => ((BasePoint)obj).Index = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Index",
                JsonPropertyName = "index",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[13] = JsonMetadataServices.CreatePropertyInfo(options, info13);
            JsonPropertyInfoValues<int> info14 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).RecordInfo,
                Setter = static (obj, value) => ((BasePoint)obj).RecordInfo = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "RecordInfo",
                JsonPropertyName = "recordInfo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[14] = JsonMetadataServices.CreatePropertyInfo(options, info14);
            // DeviceId, PointId, PointRefNo and PointDriver follow the camel-case key pattern.
            // Their slots 15 to 18 fix their place in the output, after deviceId's predecessors
            // index and recordInfo.
            JsonPropertyInfoValues<int> info15 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).DeviceId,
                Setter = static (obj, value) => ((BasePoint)obj).DeviceId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "DeviceId",
                JsonPropertyName = "deviceId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[15] = JsonMetadataServices.CreatePropertyInfo(options, info15);
            JsonPropertyInfoValues<int> info16 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointId,
                Setter = static (obj, value) => ((BasePoint)obj).PointId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointId",
                JsonPropertyName = "pointId",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[16] = JsonMetadataServices.CreatePropertyInfo(options, info16);
            JsonPropertyInfoValues<int> info17 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointRefNo,
                Setter = static (obj, value) => ((BasePoint)obj).PointRefNo = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointRefNo",
                JsonPropertyName = "pointRefNo",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[17] = JsonMetadataServices.CreatePropertyInfo(options, info17);
            JsonPropertyInfoValues<int> info18 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointDriver,
                Setter = static (obj, value) => ((BasePoint)obj).PointDriver = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointDriver",
                JsonPropertyName = "pointDriver",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[18] = JsonMetadataServices.CreatePropertyInfo(options, info18);
            // This key carries an "i" prefix that the C# name PointFlag lacks, so input must spell
            // it "iPointFlag". A key of "pointFlag" would be skipped as unmapped under default
            // options.
            JsonPropertyInfoValues<int> info19 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointFlag,
                Setter = static (obj, value) => ((BasePoint)obj).PointFlag = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointFlag",
                JsonPropertyName = "iPointFlag",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[19] = JsonMetadataServices.CreatePropertyInfo(options, info19);
            // PointStatus maps to "iPointStatus" with the same prefix, so the wire key and the C#
            // name differ.
            JsonPropertyInfoValues<int> info20 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointStatus,
                Setter = static (obj, value) => ((BasePoint)obj).PointStatus = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointStatus",
                JsonPropertyName = "iPointStatus",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[20] = JsonMetadataServices.CreatePropertyInfo(options, info20);
            // PointTick maps to "iPointTick", the third and last prefixed key in this list.
            JsonPropertyInfoValues<int> info21 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(BasePoint),
                Converter = null,
                Getter = static obj => ((BasePoint)obj).PointTick,
                Setter = static (obj, value) => ((BasePoint)obj).PointTick = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointTick",
                JsonPropertyName = "iPointTick",
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(int), [], null),
            };
            properties[21] = JsonMetadataServices.CreatePropertyInfo(options, info21);
            // IgnoreCondition Always with null Getter and Setter means Description is never
            // written and never read. Any "description" key in the input is treated as an unmapped
            // member, so under default options it is skipped.
            JsonPropertyInfoValues<string> info22 = new JsonPropertyInfoValues<string>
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, typeof(string), [], null),
            };
            // The ignored member still takes a slot, so the array size and the later indexes count
            // it.
            properties[22] = JsonMetadataServices.CreatePropertyInfo(options, info22);
            properties[22].IsGetNullable = false;
            properties[22].IsSetNullable = false;
            // IsEmpty is also excluded with IgnoreCondition Always and no accessors. It is typed
            // as object, and its AttributeProviderFactory returns null, so an attribute lookup for
            // it finds nothing.
            JsonPropertyInfoValues<object> info23 = new JsonPropertyInfoValues<object>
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
            // Slot 23 is the last index of the 24-element array, so every slot holds an entry when
            // the array is returned.
            properties[23] = JsonMetadataServices.CreatePropertyInfo(options, info23);
            return properties;
        }
    }
}
