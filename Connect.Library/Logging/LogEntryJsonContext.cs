/*
 * Describes how System.Text.Json reads and writes LogEntry, LoggingLevel, List<string>, int and
 * string without reflecting over them at run time, and gives LogEntry a direct writer for its
 * eleven serialized properties. A public typed property such as LogEntry asks Options for
 * metadata; that request reaches the explicit IJsonTypeInfoResolver.GetTypeInfo, which matches the
 * exact type and calls the matching Create_ method. Each Create_ method first lets a converter
 * registered in the options take over the type, otherwise builds default metadata, and marks this
 * context as its origin. Each result is then kept in a nullable field. LogEntry's contract lists
 * 21 properties, ten of them permanently ignored.
 */
#pragma warning disable CS0162 // Unreachable code detected
#pragma warning disable CS0219 // Variable is assigned but its value is never used
#pragma warning disable IL2026
#pragma warning disable IL3050
#pragma warning disable SYSLIB1237

namespace Connect.Library.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Text.Json.Serialization.Metadata;

    /// <summary>
    /// Provides a AOT-friendly JSON serialization context for the <see cref="LogEntry" /> type and related types, enabling high-performance serialization without reflection.
    /// </summary>
    /// <remarks><para>This class is typically used to supply source-generated metadata for JSON serialization, which eliminates the need for runtime reflection and can significantly improve performance.</para></remarks>
    [global::System.Text.Json.Serialization.JsonSerializableAttribute(typeof(global::Connect.Library.Logging.LogEntry))]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(WriteIndented = false, PropertyNamingPolicy = global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, GenerationMode = global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata | global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "10.0.14.17701")]
    internal class LogEntryJsonContext : JsonSerializerContext, IJsonTypeInfoResolver
    {
        /// <summary>
        /// Holds the LogEntry metadata after the first read of the LogEntry property; it stays null
        /// until then, and the same object is returned afterwards.
        /// </summary>
        private JsonTypeInfo<global::Connect.Library.Logging.LogEntry>? _LogEntry;
        /// <summary>
        /// Holds the LoggingLevel metadata after the first read of the LoggingLevel property.
        /// LogEntrySerializeHandler reads that property for every entry it writes.
        /// </summary>
        private JsonTypeInfo<global::Connect.Library.Logging.LoggingLevel>? _LoggingLevel;
        /// <summary>
        /// Holds the List&lt;string&gt; metadata after the first read of ListString; null until
        /// then.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<string>>? _ListString;
        /// <summary>
        /// Holds the int metadata after the first read of Int32; null until then.
        /// </summary>
        private JsonTypeInfo<int>? _Int32;
        /// <summary>
        /// Holds the string metadata after the first read of String; null until then.
        /// </summary>
        private JsonTypeInfo<string>? _String;

        private const global::System.Reflection.BindingFlags InstanceMemberBindingFlags = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic;

        /// <summary>
        /// Defines the default <see cref="JsonSerializerOptions"/> used by the source generated serialization context.
        /// </summary>
        private static readonly global::System.Text.Json.JsonSerializerOptions s_defaultOptions = new global::System.Text.Json.JsonSerializerOptions() { PropertyNamingPolicy = global::System.Text.Json.JsonNamingPolicy.CamelCase, WriteIndented = false };

        /// <summary>
        /// Gets the default <see cref="LogEntryJsonContext" /> instance.
        /// </summary>
        public static global::Connect.Library.Logging.LogEntryJsonContext Default { get; } = new global::Connect.Library.Logging.LogEntryJsonContext(new global::System.Text.Json.JsonSerializerOptions(s_defaultOptions));

        /// <summary>
        /// The serializer options to use for serialization and deserialization operations.
        /// </summary>
        protected override JsonSerializerOptions GeneratedSerializerOptions { get; } = s_defaultOptions;

        /// <inheritdoc />
        public LogEntryJsonContext() : base(null)
        {
        }

        /// <inheritdoc />
        public LogEntryJsonContext(JsonSerializerOptions options) : base(options)
        {
        }

        /// <summary>
        /// Lets a converter registered in options replace the whole contract for TJsonMetadataType.
        /// If one is found, it is wrapped as value metadata, so the serializer hands the entire
        /// value to that converter instead of walking properties. Otherwise it returns false with a
        /// null result, and the caller builds the default metadata. Every Create_ method in this
        /// class starts with this check.
        /// </summary>
        private static bool TryGetTypeInfoForRuntimeCustomConverter<TJsonMetadataType>(JsonSerializerOptions options, out JsonTypeInfo<TJsonMetadataType> jsonTypeInfo)
        {
            // Any converter in options that can handle the type counts here, including a factory
            // that will be expanded into a concrete converter.
            JsonConverter? converter = GetRuntimeConverterForType(typeof(TJsonMetadataType), options);
            if (converter != null)
            {
                // CreateValueInfo treats the type as a single value read and written by the
                // converter, so the LogEntry property list and serialize handler below are not
                // used in this branch.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<TJsonMetadataType>(options, converter);
                return true;
            }

            // The out value is null whenever false is returned; callers assign their own metadata
            // in that branch before touching it.
            jsonTypeInfo = null;
            return false;
        }

        /// <summary>
        /// Scans options.Converters from index 0 upward and returns the first one whose CanConvert
        /// accepts the type, so registration order sets precedence. For example, with converters
        /// [A, B, C] where only B and C accept the type, B is used and C is never consulted. Null
        /// entries fail the "== true" test and are skipped. If nothing matches, it returns null.
        /// </summary>
        private static JsonConverter? GetRuntimeConverterForType(Type type, JsonSerializerOptions options)
        {
            for (int i = 0; i < options.Converters.Count; i++)
            {
                JsonConverter? converter = options.Converters[i];
                if (converter?.CanConvert(type) == true)
                {
                    // CanConvert has just returned true for this exact type, so repeating the
                    // check inside ExpandConverter is switched off.
                    return ExpandConverter(type, converter, options, validateCanConvert: false);
                }
            }

            return null;
        }

        /// <summary>
        /// Turns a converter that may be a factory into a concrete converter for type. When
        /// validateCanConvert is true, the compatibility check runs first. The result is never null
        /// and never a factory, because both cases throw.
        /// </summary>
        private static JsonConverter ExpandConverter(Type type, JsonConverter converter, JsonSerializerOptions options, bool validateCanConvert = true)
        {
            // Only runs when the caller has not already asked CanConvert; a converter that rejects
            // the type stops metadata creation with InvalidOperationException.
            if (validateCanConvert && !converter.CanConvert(type))
            {
                throw new InvalidOperationException(string.Format("The converter '{0}' is not compatible with the type '{1}'.", converter.GetType(), type));
            }

            // A JsonConverterFactory cannot write values itself; it must be asked for the
            // converter specific to this type.
            if (converter is JsonConverterFactory factory)
            {
                converter = factory.CreateConverter(type, options);
                // A factory that returns null, or returns another factory, would leave no usable
                // converter, so either outcome throws instead of being expanded again.
                if (converter is null || converter is JsonConverterFactory)
                {
                    throw new InvalidOperationException(string.Format("The converter '{0}' cannot return null or a JsonConverterFactory instance.", factory.GetType()));
                }
            }

            // Either the converter as given, when it was not a factory, or the one the factory
            // produced.
            return converter;
        }

        /// <summary>
        /// Gets the JSON serialization metadata describing the structure and contract for the <see cref="global::Connect.Library.Logging.LogEntry" /> type.
        /// </summary>
        public JsonTypeInfo<global::Connect.Library.Logging.LogEntry> LogEntry
        {
            // Goes through Options.GetTypeInfo instead of calling Create_LogEntry, so the options'
            // own resolver and caching decide the result. The cast assumes that resolver returns
            // LogEntry metadata for typeof(LogEntry). Later reads return the cached field without
            // asking Options again.
            get => _LogEntry ??= (JsonTypeInfo<global::Connect.Library.Logging.LogEntry>)Options.GetTypeInfo(typeof(global::Connect.Library.Logging.LogEntry));
        }

        /// <summary>
        /// Builds the LogEntry contract unless a registered converter claims the type. The object
        /// branch combines a parameterless creator for reading, a property list built on demand,
        /// and LogEntrySerializeHandler for writing.
        /// </summary>
        private JsonTypeInfo<global::Connect.Library.Logging.LogEntry> Create_LogEntry(JsonSerializerOptions options)
        {
            // A converter for LogEntry in options wins over everything below, including the
            // 21-entry property list and the hand-ordered writer.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Library.Logging.LogEntry>(options, out JsonTypeInfo<global::Connect.Library.Logging.LogEntry> jsonTypeInfo))
            {
                // No parameterized constructor or constructor parameters are described, so reading
                // JSON creates an empty LogEntry first and then assigns each property through its
                // setter.
                var objectInfo = new JsonObjectInfoValues<global::Connect.Library.Logging.LogEntry>
                {
                    // Used when deserializing; each JSON object becomes a new LogEntry made by its
                    // public parameterless constructor.
                    ObjectCreator = static () => new global::Connect.Library.Logging.LogEntry(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => LogEntryPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, global::System.Array.Empty<global::System.Type>(), modifiers: null),
                    SerializeHandler = LogEntrySerializeHandler
                };

                // The property initializer is passed as a delegate, so LogEntryPropInit runs when
                // the metadata needs its properties, not at this call.
                jsonTypeInfo = JsonMetadataServices.CreateObjectInfo<global::Connect.Library.Logging.LogEntry>(options, objectInfo);
                // A null NumberHandling means LogEntry sets no number handling of its own, leaving
                // the choice to the options.
                jsonTypeInfo.NumberHandling = null;
            }


            // Set in both branches, so metadata obtained from a custom converter is also tagged as
            // coming from this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Returns the 21 LogEntry properties, with array index N always holding infoN. Ten entries
        /// use IgnoreCondition.Always with no getter or setter, so they are known to the contract
        /// but never read or written. The other eleven have typed accessors. They are the same
        /// properties, in the same order, that LogEntrySerializeHandler writes, so any change here
        /// must be matched there and in the PropName_ fields.
        /// </summary>
        private static JsonPropertyInfo[] LogEntryPropInit(JsonSerializerOptions options)
        {
            // The array length must equal the number of infoN blocks below; a new property needs
            // both a larger size and a new slot.
            var properties = new JsonPropertyInfo[21];

            // Id is an int that is always ignored, so it never appears in output and incoming JSON
            // never sets it.
            var info0 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Id",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("Id", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Ignored entries are still created and stored, so every index from 0 to 20 holds a
            // value.
            properties[0] = JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            // Message is written under the camelCase name "message" and is set from JSON through
            // the setter; the null-forgiving operator only silences the nullable warning.
            var info1 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).Message,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).Message = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Message",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("Message", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the Message entry; it takes its converter from the options because Converter
            // is null.
            properties[1] = JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            // Marks Message as non-nullable in both directions. The serializer only enforces this
            // when the options turn on nullable-annotation checking; otherwise a null Message is
            // written and read as JSON null.
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            // HasMessage is always ignored and declared here as object, with a factory that
            // returns no attribute provider. It is only listed so the contract names it.
            var info2 = new JsonPropertyInfoValues<object>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "HasMessage",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null
            };
            // Stored at index 2 even though nothing is ever read from or written to it.
            properties[2] = JsonMetadataServices.CreatePropertyInfo<object>(options, info2);

            // MethodName is read and written as a string under "methodName".
            var info3 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).MethodName,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).MethodName = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "MethodName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("MethodName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the MethodName entry with the string converter from the options.
            properties[3] = JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
            // MethodName gets the same non-null marking as Message, with the same condition on
            // when it is enforced.
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            // FormattedMethodName is kept as its own string property in JSON; it is stored as
            // given and not worked out from MethodName while being read.
            var info4 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).FormattedMethodName,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).FormattedMethodName = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "FormattedMethodName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("FormattedMethodName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the FormattedMethodName entry.
            properties[4] = JsonMetadataServices.CreatePropertyInfo<string>(options, info4);
            properties[4].IsGetNullable = false;
            properties[4].IsSetNullable = false;

            // HasMethodName is always ignored and has no attribute lookup.
            var info5 = new JsonPropertyInfoValues<object>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "HasMethodName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null
            };
            // Stored at index 5 to keep the index and info number aligned.
            properties[5] = JsonMetadataServices.CreatePropertyInfo<object>(options, info5);

            // Parameters is a List<string>; when it is read from JSON, its elements are handled by
            // the ListString metadata that the options resolve through this context.
            var info6 = new JsonPropertyInfoValues<global::System.Collections.Generic.List<string>>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).Parameters,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).Parameters = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Parameters",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("Parameters", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::System.Collections.Generic.List<string>), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the Parameters entry; reading JSON builds the list with the creator in
            // Create_ListString and assigns it through the setter.
            properties[6] = JsonMetadataServices.CreatePropertyInfo<global::System.Collections.Generic.List<string>>(options, info6);
            // Parameters is marked non-nullable in both directions, with the same condition on
            // when it is enforced.
            properties[6].IsGetNullable = false;
            properties[6].IsSetNullable = false;

            // ThreadId is a plain int, so there is no nullability marking after it; the fast path
            // writes it with WriteNumber.
            var info7 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).ThreadId,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).ThreadId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ThreadId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("ThreadId", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the ThreadId entry, using the int metadata from Create_Int32 unless a
            // converter overrides it.
            properties[7] = JsonMetadataServices.CreatePropertyInfo<int>(options, info7);

            // Device is a string written under "device".
            var info8 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).Device,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).Device = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Device",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("Device", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the Device entry.
            properties[8] = JsonMetadataServices.CreatePropertyInfo<string>(options, info8);
            // Device is marked non-nullable in both directions.
            properties[8].IsGetNullable = false;
            properties[8].IsSetNullable = false;

            // Timestamp is always ignored, so the time of an entry only travels through
            // TimestampString.
            var info9 = new JsonPropertyInfoValues<object>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Timestamp",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null
            };
            // Stored at index 9.
            properties[9] = JsonMetadataServices.CreatePropertyInfo<object>(options, info9);

            // TimestampString carries the time as text; it is set as text when read, with no date
            // parsing in this contract.
            var info10 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).TimestampString,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).TimestampString = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "TimestampString",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("TimestampString", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the TimestampString entry.
            properties[10] = JsonMetadataServices.CreatePropertyInfo<string>(options, info10);
            // TimestampString is marked non-nullable in both directions.
            properties[10].IsGetNullable = false;
            properties[10].IsSetNullable = false;

            // Level uses the LoggingLevel enum metadata, so its JSON form is decided by
            // Create_LoggingLevel or by a converter registered for the enum.
            var info11 = new JsonPropertyInfoValues<global::Connect.Library.Logging.LoggingLevel>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).Level,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).Level = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Level",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("Level", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(global::Connect.Library.Logging.LoggingLevel), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the Level entry; as a value type it gets no nullability marking.
            properties[11] = JsonMetadataServices.CreatePropertyInfo<global::Connect.Library.Logging.LoggingLevel>(options, info11);

            // LevelName is always ignored and has no getter or setter, so it does not appear next
            // to level in output.
            var info12 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LevelName",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("LevelName", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the ignored LevelName entry with its string type recorded.
            properties[12] = JsonMetadataServices.CreatePropertyInfo<string>(options, info12);
            // The nullability marking on an ignored entry has no effect on output, since the entry
            // is never read or written.
            properties[12].IsGetNullable = false;
            properties[12].IsSetNullable = false;

            // LevelValue is always ignored; the level reaches JSON only through the Level
            // property.
            var info13 = new JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "LevelValue",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("LevelValue", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(int), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the ignored LevelValue entry.
            properties[13] = JsonMetadataServices.CreatePropertyInfo<int>(options, info13);

            // Exception is held as a string, so JSON carries text, not an exception object.
            var info14 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).Exception,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).Exception = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Exception",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("Exception", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the Exception entry.
            properties[14] = JsonMetadataServices.CreatePropertyInfo<string>(options, info14);
            // Exception is marked non-nullable in both directions, with the same condition on when
            // it is enforced as Message.
            properties[14].IsGetNullable = false;
            properties[14].IsSetNullable = false;

            // HasException is always ignored and has no attribute lookup.
            var info15 = new JsonPropertyInfoValues<object>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "HasException",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null
            };
            // Stored at index 15.
            properties[15] = JsonMetadataServices.CreatePropertyInfo<object>(options, info15);

            // SourceContext is a string written under "sourceContext".
            var info16 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).SourceContext,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).SourceContext = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "SourceContext",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("SourceContext", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the SourceContext entry.
            properties[16] = JsonMetadataServices.CreatePropertyInfo<string>(options, info16);
            // SourceContext is marked non-nullable in both directions.
            properties[16].IsGetNullable = false;
            properties[16].IsSetNullable = false;

            // AbbrSourceContext is stored and read as its own string; it is not worked out from
            // SourceContext while being read.
            var info17 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = static obj => ((global::Connect.Library.Logging.LogEntry)obj).AbbrSourceContext,
                Setter = static (obj, value) => ((global::Connect.Library.Logging.LogEntry)obj).AbbrSourceContext = value!,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "AbbrSourceContext",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("AbbrSourceContext", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the AbbrSourceContext entry, the last of the eleven serialized properties.
            properties[17] = JsonMetadataServices.CreatePropertyInfo<string>(options, info17);
            // AbbrSourceContext is marked non-nullable in both directions.
            properties[17].IsGetNullable = false;
            properties[17].IsSetNullable = false;

            // EventStyle is always ignored, even though it is a string with a known declaration.
            var info18 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Library.Logging.LogEntry),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "EventStyle",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.Logging.LogEntry).GetProperty("EventStyle", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the ignored EventStyle entry.
            properties[18] = JsonMetadataServices.CreatePropertyInfo<string>(options, info18);
            // The nullability marking on an ignored entry has no effect on output.
            properties[18].IsGetNullable = false;
            properties[18].IsSetNullable = false;

            // ErrorMessage is declared on CommonBase, not on LogEntry, and is virtual; its
            // attributes are looked up on CommonBase. It is always ignored.
            var info19 = new JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Library.CommonBase),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "ErrorMessage",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.CommonBase).GetProperty("ErrorMessage", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, binder: null, returnType: typeof(string), global::System.Array.Empty<global::System.Type>(), modifiers: null)
            };
            // Creates the ignored ErrorMessage entry.
            properties[19] = JsonMetadataServices.CreatePropertyInfo<string>(options, info19);
            // The nullability marking is unused while the entry stays ignored.
            properties[19].IsGetNullable = false;
            properties[19].IsSetNullable = false;

            // IsEmpty also comes from CommonBase, is virtual, and is always ignored.
            var info20 = new JsonPropertyInfoValues<object>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = true,
                DeclaringType = typeof(global::Connect.Library.CommonBase),
                                Converter = null,
                Getter = null,
                Setter = null,
                IgnoreCondition = JsonIgnoreCondition.Always,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => null
            };
            // Fills the last slot, index 20, matching the array size of 21.
            properties[20] = JsonMetadataServices.CreatePropertyInfo<object>(options, info20);

            // The array is returned as built; every slot has been filled at this point.
            return properties;
        }

        /// <summary>
        /// Writes a LogEntry straight to the writer, without going through the property list. The
        /// output is one object with eleven properties in fixed order, and ignored properties are
        /// never touched. For example, an entry with Message "Hi", Parameters ["a"] and ThreadId 7
        /// is written as {"message":"Hi",...,"parameters":["a"],"threadId":7,...}.
        /// </summary>
        private void LogEntrySerializeHandler(Utf8JsonWriter writer, global::Connect.Library.Logging.LogEntry? value)
        {
            // A null entry becomes the JSON literal null, not an empty object.
            if (value == null)
            {
                writer.WriteNullValue();
                return;
            }

            // Everything from here to WriteEndObject is one JSON object, so these writes must stay
            // balanced.
            writer.WriteStartObject();

            // Property names come from the pre-encoded PropName_ fields, so no escaping or
            // camel-casing happens per call. A null string value is written as JSON null.
            writer.WriteString(PropName_message, value.Message);
            writer.WriteString(PropName_methodName, value.MethodName);
            writer.WriteString(PropName_formattedMethodName, value.FormattedMethodName);
            // The name and value of the list are written in two steps, because the value is
            // produced by a separate handler.
            writer.WritePropertyName(PropName_parameters);
            // Calls the list writer directly, so a null Parameters becomes null and an empty list
            // becomes [].
            ListStringSerializeHandler(writer, value.Parameters);
            // ThreadId is written as a JSON number, for example 7, not as the string "7".
            writer.WriteNumber(PropName_threadId, value.ThreadId);
            writer.WriteString(PropName_device, value.Device);
            writer.WriteString(PropName_timestampString, value.TimestampString);
            // The name is written first, because the level value is produced by a serializer call
            // that writes only a value.
            writer.WritePropertyName(PropName_level);
            // Routes the enum through LoggingLevel metadata, so a converter registered for
            // LoggingLevel in the options is respected. Without one, the default enum converter
            // writes the numeric value.
            JsonSerializer.Serialize(writer, value.Level, LoggingLevel);
            writer.WriteString(PropName_exception, value.Exception);
            writer.WriteString(PropName_sourceContext, value.SourceContext);
            writer.WriteString(PropName_abbrSourceContext, value.AbbrSourceContext);

            // Closes the object opened above, after abbrSourceContext.
            writer.WriteEndObject();
        }

        /// <summary>
        /// Gets the JSON serialization metadata for the global::Connect.Library.Logging.LoggingLevel type.
        /// </summary>
        public JsonTypeInfo<global::Connect.Library.Logging.LoggingLevel> LoggingLevel
        {
            // Fetches and caches the enum metadata on first use; LogEntrySerializeHandler passes
            // this to JsonSerializer.Serialize for each entry.
            get => _LoggingLevel ??= (JsonTypeInfo<global::Connect.Library.Logging.LoggingLevel>)Options.GetTypeInfo(typeof(global::Connect.Library.Logging.LoggingLevel));
        }

        /// <summary>
        /// Builds metadata for the LoggingLevel enum; a registered converter takes precedence.
        /// </summary>
        private JsonTypeInfo<global::Connect.Library.Logging.LoggingLevel> Create_LoggingLevel(JsonSerializerOptions options)
        {
            // The type argument is inferred from the out variable, so this performs the same
            // converter check as the explicit form in Create_LogEntry.
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out JsonTypeInfo<global::Connect.Library.Logging.LoggingLevel> jsonTypeInfo))
            {
                // Without a custom converter, the enum uses the library's standard enum converter
                // under the current options.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<global::Connect.Library.Logging.LoggingLevel>(options, JsonMetadataServices.GetEnumConverter<global::Connect.Library.Logging.LoggingLevel>(options));
            }

            // Marks the metadata as produced by this context in both branches.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Gets the JSON serialization metadata describing structure and contract for the global::System.Collections.Generic.List&lt;string&gt; type.
        /// </summary>
        public JsonTypeInfo<global::System.Collections.Generic.List<string>> ListString
        {
            // Fetches and caches List<string> metadata through Options, in the same way as
            // LogEntry.
            get => _ListString ??= (JsonTypeInfo<global::System.Collections.Generic.List<string>>)Options.GetTypeInfo(typeof(global::System.Collections.Generic.List<string>));
        }

        /// <summary>
        /// Describes List&lt;string&gt; as a collection of string elements, with its own creator
        /// and writer.
        /// </summary>
        private JsonTypeInfo<global::System.Collections.Generic.List<string>> Create_ListString(JsonSerializerOptions options)
        {
            // A converter registered for List<string> replaces the collection handling below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::System.Collections.Generic.List<string>>(options, out JsonTypeInfo<global::System.Collections.Generic.List<string>> jsonTypeInfo))
            {
                // When reading, the collection creator makes an empty list that elements are then
                // added to.
                var collectionInfo = new JsonCollectionInfoValues<global::System.Collections.Generic.List<string>>
                {
                    // Each JSON array read becomes a fresh List<string>; an existing list is not
                    // reused.
                    ObjectCreator = static () => new global::System.Collections.Generic.List<string>(),
                    SerializeHandler = ListStringSerializeHandler
                };

                // The second type argument names string as the element type, so each element is
                // read with the string metadata from Create_String.
                jsonTypeInfo = JsonMetadataServices.CreateListInfo<global::System.Collections.Generic.List<string>, string>(options, collectionInfo);
                // A null NumberHandling leaves number handling to the options; string elements are
                // not affected by it.
                jsonTypeInfo.NumberHandling = null;
            }

            // Marks the list metadata as produced by this context in both branches.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Writes a List&lt;string&gt; as a JSON array in index order. A null list becomes null and
        /// an empty list becomes [].
        /// </summary>
        private void ListStringSerializeHandler(Utf8JsonWriter writer, global::System.Collections.Generic.List<string>? value)
        {
            if (value == null)
            {
                // A null list is written as null, and the method returns before any array is
                // opened.
                writer.WriteNullValue();
                return;
            }

            // Opens the array that the loop fills and the last call closes.
            writer.WriteStartArray();

            // The loop runs over indexes from 0 to Count - 1, so element order in JSON matches
            // list order.
            for (int i = 0; i < value.Count; i++)
            {
                // The null-forgiving operator only silences the warning; a null element is written
                // as JSON null, so ["a", null] stays ["a",null].
                writer.WriteStringValue(value[i]!);
            }

            // Closes the array opened before the loop, including when the list has no elements.
            writer.WriteEndArray();
        }

        /// <summary>
        /// Gets the JSON serialization metadata for the <see cref="global::System.Int32"/> type.
        /// </summary>
        public JsonTypeInfo<int> Int32
        {
            // Fetches and caches int metadata through Options on first use.
            get => _Int32 ??= (JsonTypeInfo<int>)Options.GetTypeInfo(typeof(int));
        }

        /// <summary>
        /// Builds int metadata; a converter registered for int in options takes precedence over the
        /// built-in one.
        /// </summary>
        private JsonTypeInfo<int> Create_Int32(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out JsonTypeInfo<int> jsonTypeInfo))
            {
                // Without a custom converter, int uses the library's built-in Int32 converter.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<int>(options, JsonMetadataServices.Int32Converter);
            }

            // Marks the int metadata as produced by this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <summary>
        /// Gets the JSON serialization metadata for the <see cref="global::System.String"/> type.
        /// </summary>
        public JsonTypeInfo<string> String
        {
            // Fetches and caches string metadata through Options on first use.
            get => _String ??= (JsonTypeInfo<string>)Options.GetTypeInfo(typeof(string));
        }

        /// <summary>
        /// Builds string metadata; the Message, Device and other string properties of LogEntry use
        /// it when read through the contract.
        /// </summary>
        private JsonTypeInfo<string> Create_String(JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter(options, out JsonTypeInfo<string> jsonTypeInfo))
            {
                // Without a custom converter, string uses the library's built-in string converter.
                jsonTypeInfo = JsonMetadataServices.CreateValueInfo<string>(options, JsonMetadataServices.StringConverter);
            }

            // Marks the string metadata as produced by this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        /// <inheritdoc />
        public override JsonTypeInfo? GetTypeInfo(Type type)
        {
            // Uses TryGetTypeInfo and not GetTypeInfo, so a type this context cannot handle gives
            // null instead of an exception.
            Options.TryGetTypeInfo(type, out JsonTypeInfo? typeInfo);
            return typeInfo;
        }

        /// <summary>
        /// Resolver entry point that Options calls. It matches by exact Type equality, so a class
        /// derived from LogEntry or List&lt;string&gt; is not recognized. Each call builds fresh
        /// metadata; any caching is left to the options and to the public properties.
        /// </summary>
        JsonTypeInfo? IJsonTypeInfoResolver.GetTypeInfo(Type type, JsonSerializerOptions options)
        {
            // Only typeof(LogEntry) itself matches; LogEntry's property list is still built on
            // demand inside the returned metadata.
            if (type == typeof(global::Connect.Library.Logging.LogEntry))
            {
                return Create_LogEntry(options);
            }

            // The enum is resolved here when LogEntry's Level property or the LoggingLevel
            // property asks for it.
            if (type == typeof(global::Connect.Library.Logging.LoggingLevel))
            {
                return Create_LoggingLevel(options);
            }

            // Only exactly List<string> matches; other list or sequence types fall through to
            // null.
            if (type == typeof(global::System.Collections.Generic.List<string>))
            {
                return Create_ListString(options);
            }

            // Checks for int, which the ThreadId property of LogEntry needs.
            if (type == typeof(int))
            {
                return Create_Int32(options);
            }

            // Checks for string, which both the string properties of LogEntry and the List<string>
            // elements need.
            if (type == typeof(string))
            {
                return Create_String(options);
            }

            // Returning null tells the caller this context has no metadata for the type, for
            // example List<int> or object.
            return null;
        }

        /// <summary>
        /// Property names are encoded once and reused for every entry written. They are the
        /// camelCase forms of the LogEntry property names, for example MethodName becomes
        /// "methodName". They must match the CamelCase naming policy, so that the direct writer and
        /// the property list agree on names.
        /// </summary>
        private static readonly JsonEncodedText PropName_message = JsonEncodedText.Encode("message");
        /// <summary>
        /// Name used for MethodName in LogEntrySerializeHandler.
        /// </summary>
        private static readonly JsonEncodedText PropName_methodName = JsonEncodedText.Encode("methodName");
        /// <summary>
        /// FormattedMethodName camel-cased: only the first letter is lowered, giving
        /// "formattedMethodName".
        /// </summary>
        private static readonly JsonEncodedText PropName_formattedMethodName = JsonEncodedText.Encode("formattedMethodName");
        /// <summary>
        /// Written before the array produced by ListStringSerializeHandler.
        /// </summary>
        private static readonly JsonEncodedText PropName_parameters = JsonEncodedText.Encode("parameters");
        /// <summary>
        /// Written with a numeric value by WriteNumber.
        /// </summary>
        private static readonly JsonEncodedText PropName_threadId = JsonEncodedText.Encode("threadId");
        /// <summary>
        /// Name for the Device string.
        /// </summary>
        private static readonly JsonEncodedText PropName_device = JsonEncodedText.Encode("device");
        /// <summary>
        /// Name for TimestampString, the only timestamp that reaches JSON.
        /// </summary>
        private static readonly JsonEncodedText PropName_timestampString = JsonEncodedText.Encode("timestampString");
        /// <summary>
        /// Written before the enum value serialized through LoggingLevel metadata.
        /// </summary>
        private static readonly JsonEncodedText PropName_level = JsonEncodedText.Encode("level");
        /// <summary>
        /// Name for the Exception text.
        /// </summary>
        private static readonly JsonEncodedText PropName_exception = JsonEncodedText.Encode("exception");
        /// <summary>
        /// Name for SourceContext.
        /// </summary>
        private static readonly JsonEncodedText PropName_sourceContext = JsonEncodedText.Encode("sourceContext");
        /// <summary>
        /// Name for AbbrSourceContext, the last property written before the object is closed.
        /// </summary>
        private static readonly JsonEncodedText PropName_abbrSourceContext = JsonEncodedText.Encode("abbrSourceContext");
    }
}
#pragma warning restore CS0162 // Unreachable code detected
#pragma warning restore CS0219 // Variable is assigned but its value is never used
#pragma warning restore IL2026
#pragma warning restore IL3050
#pragma warning restore SYSLIB1237
