namespace Connect.Models.JSONContext;

using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System;

[JsonSourceGenerationOptions(WriteIndented = false, PropertyNamingPolicy = JsonKnownNamingPolicy.CamelCase)]
[JsonSerializable(typeof(List<IBasePoint>))]
[JsonSerializable(typeof(PointListContract))]
[GeneratedCode("System.Text.Json.SourceGeneration", "10.0.14.17701")]
internal partial class PointListContractJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
{
    private void TriggerPointSerializeHandler(Utf8JsonWriter writer, TriggerPoint? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            writer.WriteStartObject();
            writer.WriteNumber(PropName_iniTriggerPublisher, value.IniTriggerPublisher);
            writer.WriteNumber(PropName_activationMode, value.ActivationMode);
            writer.WriteNumber(PropName_validationDelay, value.ValidationDelay);
            writer.WriteNumber(PropName_validationSignalSubscriber, value.ValidationSignalSubscriber);
            writer.WriteNumber(PropName_preactivationDelay, value.PreactivationDelay);
            writer.WriteNumber(PropName_preactivationSignalSubscriber, value.PreactivationSignalSubscriber);
            writer.WriteNumber(PropName_beforeTerminationDelay, value.BeforeTerminationDelay);
            writer.WriteNumber(PropName_terminationDelay, value.TerminationDelay);
            writer.WriteNumber(PropName_terminationSignalSubscriber, value.TerminationSignalSubscriber);
            writer.WritePropertyName(PropName_operationSchedule);
            ListInt32SerializeHandler(writer, value.OperationSchedule);
            writer.WriteString(PropName_type, value.PointType);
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
    }

    public JsonTypeInfo<List<byte>> ListByte
    {
        get => field ??= (JsonTypeInfo<List<byte>>)Options.GetTypeInfo(typeof(List<byte>));
    }

    private JsonTypeInfo<List<byte>> Create_ListByte(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<List<byte>>(options, out JsonTypeInfo<List<byte>> jsonTypeInfo))
        {
            var objectInfo = new JsonCollectionInfoValues<List<byte>>
            {
                ObjectCreator = static () => new List<byte>(),
                SerializeHandler = ListByteSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateListInfo<List<byte>, byte>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private void ListByteSerializeHandler(Utf8JsonWriter writer, List<byte>? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                writer.WriteNumberValue(value[i]);
            }

            writer.WriteEndArray();
        }
    }

    public JsonTypeInfo<List<IBasePoint>> ListIBasePoint
    {
        get => field ??= (JsonTypeInfo<List<IBasePoint>>)Options.GetTypeInfo(typeof(List<IBasePoint>));
    }

    private JsonTypeInfo<List<IBasePoint>> Create_ListIBasePoint(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<List<IBasePoint>>(options, out JsonTypeInfo<List<IBasePoint>> jsonTypeInfo))
        {
            var objectInfo = new JsonCollectionInfoValues<List<IBasePoint>>
            {
                ObjectCreator = static () => new List<IBasePoint>(),
                SerializeHandler = ListIBasePointSerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateListInfo<List<IBasePoint>, IBasePoint>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private void ListIBasePointSerializeHandler(Utf8JsonWriter writer, List<IBasePoint>? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                JsonSerializer.Serialize(writer, value[i], IBasePoint);
            }

            writer.WriteEndArray();
        }
    }

    public JsonTypeInfo<List<int>> ListInt32
    {
        get => field ??= (JsonTypeInfo<List<int>>)Options.GetTypeInfo(typeof(List<int>));
    }

    private JsonTypeInfo<List<int>> Create_ListInt32(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<List<int>>(options, out JsonTypeInfo<List<int>> jsonTypeInfo))
        {
            var objectInfo = new JsonCollectionInfoValues<List<int>>
            {
                ObjectCreator = static () => new List<int>(),
                SerializeHandler = ListInt32SerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateListInfo<List<int>, int>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private void ListInt32SerializeHandler(Utf8JsonWriter writer, List<int>? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                writer.WriteNumberValue(value[i]);
            }

            writer.WriteEndArray();
        }
    }

    public JsonTypeInfo<List<ushort>> ListUInt16
    {
        get => field ??= (JsonTypeInfo<List<ushort>>)Options.GetTypeInfo(typeof(List<ushort>));
    }

    private JsonTypeInfo<List<ushort>> Create_ListUInt16(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<List<ushort>>(options, out JsonTypeInfo<List<ushort>> jsonTypeInfo))
        {
            var objectInfo = new JsonCollectionInfoValues<List<ushort>>
            {
                ObjectCreator = static () => new List<ushort>(),
                SerializeHandler = ListUInt16SerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateListInfo<List<ushort>, ushort>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private void ListUInt16SerializeHandler(Utf8JsonWriter writer, List<ushort>? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            writer.WriteStartArray();

            for (int i = 0; i < value.Count; i++)
            {
                writer.WriteNumberValue(value[i]);
            }

            writer.WriteEndArray();
        }
    }

    public JsonTypeInfo<int> Int32
    {
        get => field ??= (JsonTypeInfo<int>)Options.GetTypeInfo(typeof(int));
    }

    private JsonTypeInfo<int> Create_Int32(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<int>(options, out JsonTypeInfo<int> jsonTypeInfo))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<int>(options, JsonMetadataServices.Int32Converter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<int[]> Int32Array
    {
        get => field ??= (JsonTypeInfo<int[]>)Options.GetTypeInfo(typeof(int[]));
    }

    private JsonTypeInfo<int[]> Create_Int32Array(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<int[]>(options, out JsonTypeInfo<int[]> jsonTypeInfo))
        {
            var objectInfo = new JsonCollectionInfoValues<int[]>
            {
                ObjectCreator = null,
                SerializeHandler = Int32ArraySerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateArrayInfo<int>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private void Int32ArraySerializeHandler(Utf8JsonWriter writer, int[]? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            writer.WriteStartArray();

            for (int i = 0; i < value.Length; i++)
            {
                writer.WriteNumberValue(value[i]);
            }

            writer.WriteEndArray();
        }
    }

    public JsonTypeInfo<string> String
    {
        get => field ??= (JsonTypeInfo<string>)Options.GetTypeInfo(typeof(string));
    }

    private JsonTypeInfo<string> Create_String(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<string>(options, out JsonTypeInfo<string> jsonTypeInfo))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<string>(options, JsonMetadataServices.StringConverter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<uint> UInt32
    {
        get => field ??= (JsonTypeInfo<uint>)Options.GetTypeInfo(typeof(uint));
    }

    private JsonTypeInfo<uint> Create_UInt32(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<uint>(options, out JsonTypeInfo<uint> jsonTypeInfo))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<uint>(options, JsonMetadataServices.UInt32Converter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<ushort> UInt16
    {
        get => field ??= (JsonTypeInfo<ushort>)Options.GetTypeInfo(typeof(ushort));
    }

    private JsonTypeInfo<ushort> Create_UInt16(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<ushort>(options, out JsonTypeInfo<ushort> jsonTypeInfo))
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<ushort>(options, JsonMetadataServices.UInt16Converter);
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    public JsonTypeInfo<ushort[]> UInt16Array
    {
        get => field ??= (JsonTypeInfo<ushort[]>)Options.GetTypeInfo(typeof(ushort[]));
    }

    private JsonTypeInfo<ushort[]> Create_UInt16Array(JsonSerializerOptions options)
    {
        if (!TryGetTypeInfoForRuntimeCustomConverter<ushort[]>(options, out JsonTypeInfo<ushort[]> jsonTypeInfo))
        {
            var objectInfo = new JsonCollectionInfoValues<ushort[]>
            {
                ObjectCreator = null,
                SerializeHandler = UInt16ArraySerializeHandler
            };

            jsonTypeInfo = JsonMetadataServices.CreateArrayInfo<ushort>(options, objectInfo);
            jsonTypeInfo.NumberHandling = null;
        }

        jsonTypeInfo.OriginatingResolver = this;
        return jsonTypeInfo;
    }

    private void UInt16ArraySerializeHandler(Utf8JsonWriter writer, ushort[]? value)
    {
        if (value is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            writer.WriteStartArray();

            for (int i = 0; i < value.Length; i++)
            {
                writer.WriteNumberValue(value[i]);
            }

            writer.WriteEndArray();
        }
    }

    protected override JsonSerializerOptions GeneratedSerializerOptions { get; } = s_defaultOptions;

    public PointListContractJsonContext() : base(null)
    {
    }

    public PointListContractJsonContext(JsonSerializerOptions options) : base(options)
    {
    }

    private static bool TryGetTypeInfoForRuntimeCustomConverter<TJsonMetadataType>(JsonSerializerOptions options, out JsonTypeInfo<TJsonMetadataType> jsonTypeInfo)
    {
        JsonConverter? converter = GetRuntimeConverterForType(typeof(TJsonMetadataType), options);
        if (converter != null)
        {
            jsonTypeInfo = JsonMetadataServices.CreateValueInfo<TJsonMetadataType>(options, converter);
            return true;
        }

        jsonTypeInfo = null!;
        return false;
    }

    private static JsonConverter? GetRuntimeConverterForType(Type type, JsonSerializerOptions options)
    {
        for (int i = 0; i < options.Converters.Count; i++)
        {
            JsonConverter? converter = options.Converters[i];
            if (converter != null && converter.CanConvert(type))
            {
                return ExpandConverter(type, converter, options, validateCanConvert: false);
            }
        }

        return null;
    }

    private static JsonConverter ExpandConverter(Type type, JsonConverter converter, JsonSerializerOptions options, bool validateCanConvert = true)
    {
        if (validateCanConvert && !converter.CanConvert(type))
        {
            throw new InvalidOperationException($"The converter '{converter.GetType()}' is not compatible with the type '{type}'.");
        }

        if (converter is JsonConverterFactory factory)
        {
            converter = factory.CreateConverter(type, options)!;
            if (converter is null or JsonConverterFactory)
            {
                throw new InvalidOperationException($"The converter '{factory.GetType()}' cannot return null or a JsonConverterFactory instance.");
            }
        }

        return converter;
    }

    public override JsonTypeInfo? GetTypeInfo(Type type)
    {
        Options.TryGetTypeInfo(type, out JsonTypeInfo? typeInfo);
        return typeInfo;
    }

    JsonTypeInfo? IJsonTypeInfoResolver.GetTypeInfo(Type type, JsonSerializerOptions options)
    {
        if (type == typeof(byte))
        {
            return Create_Byte(options);
        }
        if (type == typeof(byte[]))
        {
            return Create_ByteArray(options);
        }
        if (type == typeof(PointListContract))
        {
            return Create_PointListContract(options);
        }
        if (type == typeof(IBasePoint))
        {
            return Create_IBasePoint(options);
        }
        if (type == typeof(AccessServicePoint))
        {
            return Create_AccessServicePoint(options);
        }
        if (type == typeof(AlarmServicePoint))
        {
            return Create_AlarmServicePoint(options);
        }
        if (type == typeof(APBCommunicationPoint))
        {
            return Create_APBCommunicationPoint(options);
        }
        if (type == typeof(APBManagerPoint))
        {
            return Create_APBManagerPoint(options);
        }
        if (type == typeof(DeviceManagerPoint))
        {
            return Create_DeviceManagerPoint(options);
        }
        if (type == typeof(DOTLPoint))
        {
            return Create_DOTLPoint(options);
        }
        if (type == typeof(DriverPoint))
        {
            return Create_DriverPoint(options);
        }
        if (type == typeof(EventManagerPoint))
        {
            return Create_EventManagerPoint(options);
        }
        if (type == typeof(InputPoint))
        {
            return Create_InputPoint(options);
        }
        if (type == typeof(MaxTermPoint))
        {
            return Create_MaxTermPoint(options);
        }
        if (type == typeof(MinTermPoint))
        {
            return Create_MinTermPoint(options);
        }
        if (type == typeof(OutputPoint))
        {
            return Create_OutputPoint(options);
        }
        if (type == typeof(ArmingServicePoint))
        {
            return Create_ArmingServicePoint(options);
        }
        if (type == typeof(ElevatorPoint))
        {
            return Create_ElevatorPoint(options);
        }
        if (type == typeof(EquipmentServicePoint))
        {
            return Create_EquipmentServicePoint(options);
        }
        if (type == typeof(RelayBoardPoint))
        {
            return Create_RelayBoardPoint(options);
        }
        if (type == typeof(PublisherListPoint))
        {
            return Create_PublisherListPoint(options);
        }
        if (type == typeof(ReaderPoint))
        {
            return Create_ReaderPoint(options);
        }
        if (type == typeof(ScheduleManagerPoint))
        {
            return Create_ScheduleManagerPoint(options);
        }
        if (type == typeof(SubscriberListPoint))
        {
            return Create_SubscriberListPoint(options);
        }
        if (type == typeof(SystemManagerPoint))
        {
            return Create_SystemManagerPoint(options);
        }
        if (type == typeof(TamperPoint))
        {
            return Create_TamperPoint(options);
        }
        if (type == typeof(TriggerPoint))
        {
            return Create_TriggerPoint(options);
        }
        if (type == typeof(List<byte>))
        {
            return Create_ListByte(options);
        }
        if (type == typeof(List<IBasePoint>))
        {
            return Create_ListIBasePoint(options);
        }
        if (type == typeof(List<int>))
        {
            return Create_ListInt32(options);
        }
        if (type == typeof(List<ushort>))
        {
            return Create_ListUInt16(options);
        }
        if (type == typeof(int))
        {
            return Create_Int32(options);
        }
        if (type == typeof(int[]))
        {
            return Create_Int32Array(options);
        }
        if (type == typeof(string))
        {
            return Create_String(options);
        }
        if (type == typeof(uint))
        {
            return Create_UInt32(options);
        }
        if (type == typeof(ushort))
        {
            return Create_UInt16(options);
        }
        if (type == typeof(ushort[]))
        {
            return Create_UInt16Array(options);
        }
        return null;
    }
}
