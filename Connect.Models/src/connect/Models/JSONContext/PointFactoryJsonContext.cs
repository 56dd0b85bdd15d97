using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using Connect.Models.REST.Points;
using Connect.Models.REST.Points.Pseudo;

namespace Connect.Models.JSONContext
{
    /// <summary>
    /// JSON модуль, отвечающий за преобразование настроек точек в библиотеке в JSON и обратно.
    /// </summary>
    [JsonSerializable(typeof(AccessServicePoint))]
    [JsonSerializable(typeof(AlarmServicePoint))]
    [JsonSerializable(typeof(APBCommunicationPoint))]
    [JsonSerializable(typeof(APBManagerPoint))]
    [JsonSerializable(typeof(ArmingServicePoint))]
    [JsonSerializable(typeof(DeviceManagerPoint))]
    [JsonSerializable(typeof(DOTLPoint))]
    [JsonSerializable(typeof(DriverPoint))]
    [JsonSerializable(typeof(ElevatorPoint))]
    [JsonSerializable(typeof(EquipmentServicePoint))]
    [JsonSerializable(typeof(EventManagerPoint))]
    [JsonSerializable(typeof(InputPoint))]
    [JsonSerializable(typeof(OutputPoint))]
    [JsonSerializable(typeof(TamperPoint))]
    [JsonSerializable(typeof(MaxTermPoint))]
    [JsonSerializable(typeof(MinTermPoint))]
    [JsonSerializable(typeof(PublisherListPoint))]
    [JsonSerializable(typeof(ReaderPoint))]
    [JsonSerializable(typeof(RelayBoardPoint))]
    [JsonSerializable(typeof(ScheduleManagerPoint))]
    [JsonSerializable(typeof(SubscriberListPoint))]
    [JsonSerializable(typeof(SystemManagerPoint))]
    [JsonSerializable(typeof(TriggerPoint))]
    [JsonSourceGenerationOptions(
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        PropertyNamingPolicy = JsonKnownNamingPolicy.Unspecified)]
    [GeneratedCode("System.Text.Json.SourceGeneration", "10.0.14.17701")]
    internal partial class PointFactoryJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        private static JsonPropertyInfo[] ArmingServicePointPropInit(JsonSerializerOptions options)
        {
            JsonPropertyInfo[] properties = new JsonPropertyInfo[21];

            JsonPropertyInfoValues<int> info0 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).StatusSubscriber,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).StatusSubscriber = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "StatusSubscriber",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("StatusSubscriber", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);

            JsonPropertyInfoValues<int> info1 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).OutputSubscriber,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).OutputSubscriber = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "OutputSubscriber",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("OutputSubscriber", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            JsonPropertyInfoValues<int> info2 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).TriggerPublisher,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).TriggerPublisher = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TriggerPublisher",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("TriggerPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            JsonPropertyInfoValues<int> info3 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).ConditionPublisher,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).ConditionPublisher = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ConditionPublisher",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("ConditionPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);

            JsonPropertyInfoValues<int> info4 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).ResetPublisher,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).ResetPublisher = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ResetPublisher",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("ResetPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            JsonPropertyInfoValues<int> info5 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).InputPublisher,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).InputPublisher = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "InputPublisher",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("InputPublisher", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            JsonPropertyInfoValues<int> info6 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).WarningSubscriber,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).WarningSubscriber = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "WarningSubscriber",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("WarningSubscriber", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            JsonPropertyInfoValues<List<int>> info7 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).ActivationSchedule,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).ActivationSchedule = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ActivationSchedule",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("ActivationSchedule", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(List<int>), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);
            properties[7].IsGetNullable = false;
            properties[7].IsSetNullable = false;

            JsonPropertyInfoValues<int> info8 = new()
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(ArmingServicePoint),
                Converter = null,
                Getter = static obj => ((ArmingServicePoint)obj).PrivilegeSlot,
                Setter = static (obj, value) => ((ArmingServicePoint)obj).PrivilegeSlot = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PrivilegeSlot",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(ArmingServicePoint).GetProperty("PrivilegeSlot", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);

            JsonPropertyInfoValues<string> info9 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointType", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);
            properties[9].IsGetNullable = false;
            properties[9].IsSetNullable = false;

            JsonPropertyInfoValues<int> info10 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Index", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

            JsonPropertyInfoValues<int> info11 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("RecordInfo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);

            JsonPropertyInfoValues<int> info12 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("DeviceId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);

            JsonPropertyInfoValues<int> info13 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointId", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[13] = JsonMetadataServices.CreatePropertyInfo(options, info13);

            JsonPropertyInfoValues<int> info14 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointRefNo", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[14] = JsonMetadataServices.CreatePropertyInfo(options, info14);

            JsonPropertyInfoValues<int> info15 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointDriver", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[15] = JsonMetadataServices.CreatePropertyInfo(options, info15);

            JsonPropertyInfoValues<int> info16 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointFlag", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[16] = JsonMetadataServices.CreatePropertyInfo(options, info16);

            JsonPropertyInfoValues<int> info17 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointStatus", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[17] = JsonMetadataServices.CreatePropertyInfo(options, info17);

            JsonPropertyInfoValues<int> info18 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("PointTick", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[18] = JsonMetadataServices.CreatePropertyInfo(options, info18);

            JsonPropertyInfoValues<string> info19 = new()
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
                AttributeProviderFactory = static () => typeof(BasePoint).GetProperty("Description", global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };

            properties[19] = JsonMetadataServices.CreatePropertyInfo(options, info19);
            properties[19].IsGetNullable = false;
            properties[19].IsSetNullable = false;

            JsonPropertyInfoValues<object> info20 = new()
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

            properties[20] = JsonMetadataServices.CreatePropertyInfo(options, info20);

            return properties;
        }
    }
}
