/*
 * Describes to System.Text.Json how to write and read a set of command-response models and the
 * types they contain. Each type gets a private cache field, a public property that fills that
 * field on first use from Options.GetTypeInfo, and a Create_ method that builds the metadata. A
 * Create_ method first lets a matching runtime custom converter registered in the options take
 * over, and only otherwise builds value, list or object metadata. Each Create_ method marks its
 * result with this context as OriginatingResolver. The list serialize handler writes elements
 * straight to a Utf8JsonWriter, passing each element to the element type's own handler.
 */
#pragma warning disable CS8669
#pragma warning disable IDE0059 // 값이 할당되었지만 사용되지 않는 할당 제거
#pragma warning disable SYSLIB0020 // IgnoreFalseValues are obsolete.
#pragma warning disable SYSLIB0062 // Metadata property 'ReadStackSpillThreshold' specifies a value that is not supported.


namespace Connect.Models.JSONContext
{
    // These attributes set the options the context's Options are built from: metadata and
    // fast-path serialization modes, camelCase property names (a property Status is written as
    // "status"), compact output with no indentation, and IPAddressOrStringConverter registered as
    // a converter. Each JsonSerializable entry names a root type, and the types reachable from
    // those roots also get metadata, which is why the cache fields below include nested models,
    // lists and primitives.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Text.Json.SourceGeneration", "10.0.14.17701")]
    [global::System.Text.Json.Serialization.JsonSourceGenerationOptionsAttribute(GenerationMode=global::System.Text.Json.Serialization.JsonSourceGenerationMode.Metadata|global::System.Text.Json.Serialization.JsonSourceGenerationMode.Serialization, PropertyNamingPolicy=global::System.Text.Json.Serialization.JsonKnownNamingPolicy.CamelCase, WriteIndented=false, Converters=new global::System.Type[] {typeof(global::Connect.Models.REST.Converters.IPAddressOrStringConverter)})]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.CmdResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.CardFormatResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceIdResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceStatusResponse32))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.DeviceStatusResponsePlus))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.DownloadResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.EventDataListResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.EventQueueInfoResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.GetCardsResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.TimeResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.HostedConfigResponse32))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.HostedConfigResponsePlus))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.MultiplePointStatusResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.NetworkInformationResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.PointStatusResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.TimeResponse))]
    [global::System.Text.Json.Serialization.JsonSerializable(typeof(global::Connect.Models.REST.Response.VersionResponse))]
    internal partial class CmdResponseJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext, global::System.Text.Json.Serialization.Metadata.IJsonTypeInfoResolver
    {
        // Combines instance, public and non-public, so a reflection lookup with these flags finds
        // instance members of any accessibility but never static ones.
        private const global::System.Reflection.BindingFlags InstanceMemberBindingFlags =
            global::System.Reflection.BindingFlags.Instance |
            global::System.Reflection.BindingFlags.Public |
            global::System.Reflection.BindingFlags.NonPublic;

        // Cache fields stay null until the matching property is first read; after that the stored
        // JsonTypeInfo is returned without asking Options again.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> _Boolean;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<byte> _Byte;
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.Entities.ListClasses.IdStatusList> _IdStatusList;
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> Boolean
        {
            // The ??= stores the first result and reuses it. The cast succeeds because the
            // JsonTypeInfo returned for a given Type is the generic JsonTypeInfo of that same
            // type.
            get => _Boolean ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool>)Options.GetTypeInfo(typeof(bool));
        }

        // The custom-converter check comes first, so a converter for bool registered in the
        // options overrides the built-in BooleanConverter. When no such converter exists,
        // jsonTypeInfo comes from the fallback branch instead.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> Create_Boolean(global::System.Text.Json.JsonSerializerOptions options)
        {

            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<bool> jsonTypeInfo;
            if (!TryGetTypeInfoForRuntimeCustomConverter<bool>(options, out jsonTypeInfo))
            {
                // Value metadata has no properties; bool is read and written only as the JSON
                // literals true and false.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<bool>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.BooleanConverter);
            }
            // This assignment runs after both branches, so metadata built around a runtime custom
            // converter is tied to this context as well.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<byte> Byte
        {
            // Same lazy pattern as Boolean: the first read resolves byte metadata through Options
            // and caches it, and later reads return the cached instance.
            get => _Byte ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<byte>)Options.GetTypeInfo(typeof(byte));
        }

        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<byte> Create_Byte(global::System.Text.Json.JsonSerializerOptions options)
        {

            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<byte> jsonTypeInfo;
            if (!TryGetTypeInfoForRuntimeCustomConverter<byte>(options, out jsonTypeInfo))
            {
                // ByteConverter reads and writes a JSON number; a number outside 0–255, such as
                // 256, fails to read rather than wrapping around to 0.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateValueInfo<byte>(options, global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.ByteConverter);
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.Entities.ListClasses.IdStatusList> IdStatusList
        {
            // Resolves metadata for IdStatusList once and caches it; the list's elements use
            // IdStatus metadata.
            get => _IdStatusList ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.Entities.ListClasses.IdStatusList>)Options.GetTypeInfo(typeof(global::Connect.Models.Entities.ListClasses.IdStatusList));
        }

        // Builds collection metadata rather than object metadata, so IdStatusList appears in JSON
        // as an array, not an object with properties.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.Entities.ListClasses.IdStatusList> Create_IdStatusList(global::System.Text.Json.JsonSerializerOptions options)
        {

            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.Entities.ListClasses.IdStatusList> jsonTypeInfo;
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.Entities.ListClasses.IdStatusList>(options, out jsonTypeInfo))
            {
                // ObjectCreator supplies an empty list when reading, and elements are then added
                // to it one by one. SerializeHandler gives a fast path for writing that goes
                // straight to IdStatusListSerializeHandler.
                global::System.Text.Json.Serialization.Metadata.JsonCollectionInfoValues<global::Connect.Models.Entities.ListClasses.IdStatusList> collectionInfo = new()
                {
                    ObjectCreator = static () => new global::Connect.Models.Entities.ListClasses.IdStatusList(),
                    SerializeHandler = IdStatusListSerializeHandler
                };

                // The two type arguments tie the collection to its element type, so IdStatusList
                // must be usable as a list of IdStatus. Each element is read and written through
                // IdStatus metadata.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateListInfo<global::Connect.Models.Entities.ListClasses.IdStatusList, global::Connect.Models.REST.CommonModels.IdStatus>(options, collectionInfo);
                // Default number handling is strict: numbers must appear as JSON numbers, and a
                // quoted value such as "5" is rejected where a number is expected.
                jsonTypeInfo.NumberHandling = default;
            }
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }
        
        // A null list is written as JSON null rather than an empty array. An empty list becomes
        // [], and a list of two items becomes [ {…}, {…} ], with each element written by
        // IdStatusSerializeHandler.
        private void IdStatusListSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.Entities.ListClasses.IdStatusList? value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // The start and end array tokens must be paired around the element loop; writing
            // elements without them would leave the writer with bare values and no enclosing
            // array.
            writer.WriteStartArray();

            // The loop reads the list through Count and the indexer, so it visits elements in
            // index order, from 0 up to Count - 1.
            for (int i = 0; i < value.Count; i++)
            {
                IdStatusSerializeHandler(writer, value[i]);
            }

            writer.WriteEndArray();
        }

        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.Card> Card
        {
            // Resolves Card metadata once and caches it for later reads.
            get => _Card ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.Card>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.CommonModels.Card));
        }

        // Builds object metadata for Card, unless a runtime custom converter registered for Card
        // in the options takes over.
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.Card> Create_Card(global::System.Text.Json.JsonSerializerOptions options)
        {

            global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.Card> jsonTypeInfo;
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.CommonModels.Card>(options, out jsonTypeInfo))
            {
                // ObjectWithParameterizedConstructorCreator and
                // ConstructorParameterMetadataInitializer are null, so reading always creates a
                // Card with its parameterless constructor and then sets its properties.
                // PropertyMetadataInitializer defers CardPropInit until the property list is first
                // needed. That lambda ignores its own argument and uses the options captured from
                // this method. ConstructorAttributeProviderFactory finds the parameterless
                // constructor of any accessibility by reflection, so its attributes can be read.
                global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.CommonModels.Card> objectInfo = new()
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.CommonModels.Card(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => CardPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory =  static () => typeof(global::Connect.Models.REST.CommonModels.Card).GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = CardSerializeHandler
                };
                
                // CreateObjectInfo combines the creator, property initializer and serialize
                // handler into a single JsonTypeInfo<Card>.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.CommonModels.Card>(options, objectInfo);
                // Strict number handling here applies to Card as a whole; its properties keep this
                // strict handling unless their own metadata sets something else.
                jsonTypeInfo.NumberHandling = default;
            }

            
            // Marks the Card metadata, whichever branch produced it, as coming from this context.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        // Each remaining field caches the JsonTypeInfo for one type that the registered responses
        // refer to. The property for that type fills the field on first read, the same way
        // Boolean, Byte and Card do.
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.Card> _Card;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.Card[]> _CardArray;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.CardFormatContract> _CardFormatContract;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.CardsContract> _CardsContract;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.DeviceIdContract> _DeviceIdContract;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.DSTContract> _DSTContract;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.HostedConfigParameters32> _HostedConfigParameters32;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.HostedConfigParametersPlus> _HostedConfigParametersPlus;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.IdStatus> _IdStatus;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.NICConfig> _NICConfig;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.CommonModels.TimeContract> _TimeContract;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.CardFormatResponse> _CardFormatResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.CmdResponse> _CmdResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.CmdResponseErrorMsg> _CmdResponseErrorMsg;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.DeviceIdResponse> _DeviceIdResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.DeviceStatusResponse32> _DeviceStatusResponse32;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.DeviceStatusResponsePlus> _DeviceStatusResponsePlus;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.DownloadResponse> _DownloadResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.EventDataListResponse> _EventDataListResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.EventQueueInfoResponse> _EventQueueInfoResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.GetCardsResponse> _GetCardsResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.HostedConfigResponse32> _HostedConfigResponse32;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.HostedConfigResponsePlus> _HostedConfigResponsePlus;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.DeviceStatus32> _DeviceStatus32;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.DeviceStatusPlus> _DeviceStatusPlus;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.EventData> _EventData;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.EventDataList> _EventDataList;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.EventQueueInfo> _EventQueueInfo;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.MultiplePointStatusList> _MultiplePointStatusList;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.PointStatus> _PointStatus;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.VersionInfo> _VersionInfo;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.MultiplePointStatusResponse> _MultiplePointStatusResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.NetworkInformationResponse> _NetworkInformationResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.PointStatusResponse> _PointStatusResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.TimeResponse> _TimeResponse;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.VersionResponse> _VersionResponse;
        // The List<EventData> cache holds collection metadata, so that list is read and written as
        // a JSON array of EventData objects.
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Collections.Generic.List<global::Connect.Models.REST.Response.Models.EventData>> _ListEventData;
        // IPAddress and AddressFamily are library types reached through the network response
        // models; their metadata is cached the same way as the model types.
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Net.IPAddress> _IPAddress;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::System.Net.Sockets.AddressFamily> _AddressFamily;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int> _Int32;
        // For int?, a JSON null reads as a null value, while a number reads as the int it holds.
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int?> _NullableInt32;
        // The int[] metadata reads and writes a plain JSON array of numbers, such as [1,2,3].
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<int[]> _Int32Array;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<long> _Int64;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<string> _String;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<uint> _UInt32;
        private  global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<ulong> _UInt64;
    }
}
#pragma warning restore CS8669
#pragma warning restore IDE0059 // 값이 할당되었지만 사용되지 않는 할당 제거
#pragma warning restore SYSLIB0020 // IgnoreFalseValues are obsolete.
#pragma warning restore SYSLIB0062 // Metadata property 'ReadStackSpillThreshold' specifies a value that is not supported.
