#nullable enable

namespace Connect.Models.JSONContext
{
    using global::Connect.Models.REST.CommonModels;
    using global::Connect.Library;
    using global::System;
    using global::System.CodeDom.Compiler;
    using global::System.Reflection;
    using global::System.Text.Json;
    using global::System.Text.Json.Serialization;
    using global::System.Text.Json.Serialization.Metadata;

    /// <summary>
    /// Provides metadata about the type that the source generator deems relevant, usually invoked by JsonSerializerOptions.
    /// </summary>
    /// <remarks>
    /// By default, the source generator generates the source representation
    /// of every transitively referenced type defined in the root assembly (typically the application executable).
    /// The generated source can be used to override specific <see cref="JsonTypeInfo"/> metadata
    /// or to serialize instances of the types defined in the assembly.
    /// </remarks>
    internal partial class CmdResponseJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        private static JsonPropertyInfo[] HostedConfigParameters32PropInit(JsonSerializerOptions options)
        {
            var properties = new JsonPropertyInfo[13];

            var info0 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).PrimaryHostAddress,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).PrimaryHostAddress = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PrimaryHostAddress",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("PrimaryHostAddress", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[0] = JsonMetadataServices.CreatePropertyInfo(options, info0);
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            var info1 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).PrimaryPort,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).PrimaryPort = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PrimaryPort",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("PrimaryPort", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[1] = JsonMetadataServices.CreatePropertyInfo(options, info1);

            var info2 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).PrimarySSL,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).PrimarySSL = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "PrimarySSL",
                JsonPropertyName = "primarySsl",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("PrimarySSL", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[2] = JsonMetadataServices.CreatePropertyInfo(options, info2);

            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SecondaryHostAddress,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SecondaryHostAddress = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SecondaryHostAddress",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("SecondaryHostAddress", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[3] = JsonMetadataServices.CreatePropertyInfo(options, info3);
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            var info4 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SecondaryPort,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SecondaryPort = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SecondaryPort",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("SecondaryPort", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[4] = JsonMetadataServices.CreatePropertyInfo(options, info4);

            var info5 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SecondarySSL,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SecondarySSL = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SecondarySSL",
                JsonPropertyName = "secondarySsl",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("SecondarySSL", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[5] = JsonMetadataServices.CreatePropertyInfo(options, info5);

            var info6 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).RetryInterval,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).RetryInterval = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "RetryInterval",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("RetryInterval", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[6] = JsonMetadataServices.CreatePropertyInfo(options, info6);

            var info7 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).MaxRandomRetryInterval,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).MaxRandomRetryInterval = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "MaxRandomRetryInterval",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("MaxRandomRetryInterval", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[7] = JsonMetadataServices.CreatePropertyInfo(options, info7);

            var info8 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SiteKey,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SiteKey = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SiteKey",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("SiteKey", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[8] = JsonMetadataServices.CreatePropertyInfo(options, info8);
            properties[8].IsGetNullable = false;
            properties[8].IsSetNullable = false;

            var info9 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).Enabled,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).Enabled = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "Enabled",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("Enabled", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[9] = JsonMetadataServices.CreatePropertyInfo(options, info9);

            var info10 = new JsonPropertyInfoValues<global::System.Nullable<int>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SSLCertVerification,
                Setter = static (obj, value) => ((global::Connect.Models.REST.CommonModels.HostedConfigParameters32)obj).SSLCertVerification = value!,
                IgnoreCondition = null,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "SSLCertVerification",
                JsonPropertyName = "sslCertVerification",
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("SSLCertVerification", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(global::System.Nullable<int>), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[10] = JsonMetadataServices.CreatePropertyInfo(options, info10);

            var info11 = new JsonPropertyInfoValues<bool>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParameters32).GetProperty("IsEmpty", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[11] = JsonMetadataServices.CreatePropertyInfo(options, info11);

            var info12 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Library.CommonBase),
                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = global::System.Text.Json.Serialization.JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = null,
                PropertyName = "ErrorMessage",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.CommonBase).GetProperty("ErrorMessage", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null),
            };
            properties[12] = JsonMetadataServices.CreatePropertyInfo(options, info12);
            properties[12].IsGetNullable = false;
            properties[12].IsSetNullable = false;

            return properties;
        }

        private void HostedConfigParameters32SerializeHandler(Utf8JsonWriter writer, global::Connect.Models.REST.CommonModels.HostedConfigParameters32? value)
        {
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            writer.WriteStartObject();
            writer.WriteString(PropName_primaryHostAddress, value.PrimaryHostAddress);
            writer.WriteNumber(PropName_primaryPort, value.PrimaryPort);
            writer.WriteNumber(PropName_primarySsl, value.PrimarySSL);
            writer.WriteString(PropName_secondaryHostAddress, value.SecondaryHostAddress);
            writer.WriteNumber(PropName_secondaryPort, value.SecondaryPort);
            writer.WriteNumber(PropName_secondarySsl, value.SecondarySSL);
            writer.WriteNumber(PropName_retryInterval, value.RetryInterval);
            writer.WriteNumber(PropName_maxRandomRetryInterval, value.MaxRandomRetryInterval);
            writer.WriteString(PropName_siteKey, value.SiteKey);
            writer.WriteNumber(PropName_enabled, value.Enabled);
            writer.WritePropertyName(PropName_sslCertVerification);
            JsonSerializer.Serialize(writer, value.SSLCertVerification, NullableInt32);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Metadata for type <see cref="global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus"/>.
        /// </summary>
        public JsonTypeInfo<global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus> HostedConfigParametersPlus
        {
            get => _HostedConfigParametersPlus ??= (JsonTypeInfo<global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus));
        }

        private JsonTypeInfo<global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus> Create_HostedConfigParametersPlus(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus>(options, out JsonTypeInfo<global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus> jsonTypeInfo))
            {
                var objectInfo = new JsonObjectInfoValues<global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus>
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => HostedConfigParametersPlusPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = HostedConfigParametersPlusSerializeHandler
                };

                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo(options, objectInfo);
                jsonTypeInfo.NumberHandling = null;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
    }
}
