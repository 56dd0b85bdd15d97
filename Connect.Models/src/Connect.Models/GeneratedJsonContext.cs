/*
 * Describes how the EventQueueInfo, MultiplePointStatusList, PointStatus and VersionInfo response
 * types map to JSON for System.Text.Json, without runtime reflection over their members. Each
 * public type-info property resolves through Options.GetTypeInfo, which reaches the matching
 * Create_ method; that method builds object metadata whose property list comes lazily from the
 * matching PropInit method. Each SerializeHandler writes a type directly to a Utf8JsonWriter, and
 * the library uses it only when the serializer options allow that fast path. Property names
 * written by the handlers come from the PropName_ fields, so names written on the fast path depend
 * on those fields. The metadata arrays and the handlers list properties in the same order, and the
 * order in each pair has to match.
 */
#nullable disable annotations

namespace Connect.Models.JSONContext
{
    internal partial class CmdResponseJsonContext : global::System.Text.Json.Serialization.JsonSerializerContext
    {
        /// <summary>
        /// Builds the five property descriptors the metadata path uses for EventQueueInfo. The
        /// first three are readable and writable ints; the last two come from CommonBase and are
        /// always ignored. Array slots follow declaration order, and each slot is filled only after
        /// CreatePropertyInfo has bound its values to the given options.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] EventQueueInfoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[5];

            // The getter and setter cast the boxed object back to EventQueueInfo, so the library
            // can read and assign NewestIndex without reflection; on this path a wrong object type
            // would fail with an invalid cast.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.EventQueueInfo),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.EventQueueInfo)obj).NewestIndex,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.EventQueueInfo)obj).NewestIndex = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "NewestIndex",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.EventQueueInfo).GetProperty("NewestIndex", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // CreatePropertyInfo binds the descriptor to these options. No converter is supplied,
            // so the default int converter from the options is used.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info0);

            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.EventQueueInfo),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.EventQueueInfo)obj).OldestIndex,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.EventQueueInfo)obj).OldestIndex = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "OldestIndex",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.EventQueueInfo).GetProperty("OldestIndex", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Slot 1 holds OldestIndex. The order here, NewestIndex, OldestIndex, NumberOfEvents,
            // matches the order the serialize handler writes them.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

            var info2 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.EventQueueInfo),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.EventQueueInfo)obj).NumberOfEvents,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.EventQueueInfo)obj).NumberOfEvents = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "NumberOfEvents",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.EventQueueInfo).GetProperty("NumberOfEvents", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // NumberOfEvents uses the same accessor pattern as the two index properties above.
            // Like them it has no name override or number handling of its own.
            properties[2] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info2);

            // ErrorMessage is declared on CommonBase and is virtual. It has no getter or setter
            // and IgnoreCondition.Always, so it is never written to or read from JSON. It is
            // listed only so the contract matches the type's members.
            var info3 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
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
                NumberHandling = default,
                PropertyName = "ErrorMessage",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.CommonBase).GetProperty("ErrorMessage", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Even though the property is ignored, the descriptor still has to fill its slot,
            // because the array was sized for five entries.
            properties[3] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info3);
            // Marks the ignored string as non-nullable on both read and write. This matters only
            // if options enforce nullable annotations, and the ignore condition keeps the value
            // from being touched either way.
            properties[3].IsGetNullable = false;
            properties[3].IsSetNullable = false;

            // IsEmpty follows the same pattern as ErrorMessage. It is a CommonBase bool with no
            // accessors that is always skipped, so an EventQueueInfo round trip keeps only the
            // three counters.
            var info4 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<bool>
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
                NumberHandling = default,
                PropertyName = "IsEmpty",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Library.CommonBase).GetProperty("IsEmpty", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(bool), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[4] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<bool>(options, info4);

            // Returns all five descriptors. The library reads them the first time it needs
            // EventQueueInfo property metadata.
            return properties;
        }

        /// <summary>
        /// Fast-path writer for EventQueueInfo that bypasses the property descriptors. It writes
        /// exactly three numeric members and leaves out the two ignored CommonBase members.
        /// </summary>
        private void EventQueueInfoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Response.Models.EventQueueInfo value)
        {
            // A null instance becomes a JSON null literal rather than an empty object, and the
            // method returns before any start-object token is written.
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Example: NewestIndex 12, OldestIndex 3 and NumberOfEvents 10 produce one object with
            // three numeric members, using the names held in the PropName_ fields.
            writer.WriteStartObject();
            writer.WriteNumber(PropName_newestIndex, value.NewestIndex);
            writer.WriteNumber(PropName_oldestIndex, value.OldestIndex);
            writer.WriteNumber(PropName_numberOfEvents, value.NumberOfEvents);
            writer.WriteEndObject();
        }

#pragma warning disable SYSLIB1223
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.MultiplePointStatusList> MultiplePointStatusList
        {
            // Lazily caches the type info on first access. Options.GetTypeInfo reaches
            // Create_MultiplePointStatusList through this context, and later reads return the
            // cached field without going back through the options.
            get => _MultiplePointStatusList ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.MultiplePointStatusList>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.Models.MultiplePointStatusList));
        }
#pragma warning restore SYSLIB1223
        /// <summary>
        /// Produces the MultiplePointStatusList contract for the given options. A converter
        /// registered at runtime takes precedence over the object metadata described below.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.MultiplePointStatusList> Create_MultiplePointStatusList(global::System.Text.Json.JsonSerializerOptions options)
        {
            // When the options carry a custom converter for this type, the try call supplies a
            // type info built around it. In that case the object-info setup is skipped, and the
            // properties and fast-path handler below are not used.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.Models.MultiplePointStatusList>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.MultiplePointStatusList> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Response.Models.MultiplePointStatusList>
                {
                    // Deserialization creates instances with the parameterless constructor and
                    // then assigns properties through setters. The property initializer ignores
                    // its argument and uses the captured options, so descriptors are built against
                    // the same options as the type info.
                    ObjectCreator = static () => new global::Connect.Models.REST.Response.Models.MultiplePointStatusList(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => MultiplePointStatusListPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.MultiplePointStatusList).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = MultiplePointStatusListSerializeHandler
                };

                // CreateObjectInfo combines the creator, the lazily built property list and the
                // fast-path handler into one contract bound to these options.
                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.Models.MultiplePointStatusList>(options, objectInfo);
                // Leaves number handling at its default for this type, so numbers must appear as
                // plain JSON numbers unless the options say otherwise.
                jsonTypeInfo.NumberHandling = default;
            }

            // Records this context as the source of the contract in both branches, including the
            // custom-converter branch.
            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds the single descriptor for MultiplePointStatusList. Its only member, Points, is an
        /// IdStatusList, which is resolved through its own contract when the list is read or
        /// written.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] MultiplePointStatusListPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            // The array has room for exactly one descriptor, matching the one member the serialize
            // handler writes.
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[1];

            // Points is typed as IdStatusList, so the library looks up that type's converter or
            // contract in the options for reading and writing the nested value.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<global::Connect.Models.Entities.ListClasses.IdStatusList>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.MultiplePointStatusList),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.MultiplePointStatusList)obj).Points,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.MultiplePointStatusList)obj).Points = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Points",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.MultiplePointStatusList).GetProperty("Points", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(global::Connect.Models.Entities.ListClasses.IdStatusList), global::System.Array.Empty<global::System.Type>(), null)
            };
            // The descriptor gets no custom converter. How Points is read and written depends on
            // whatever the options resolve for IdStatusList.
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<global::Connect.Models.Entities.ListClasses.IdStatusList>(options, info0);
            // Points is flagged as non-nullable on get and set. With options that enforce nullable
            // annotations, a null Points is then rejected instead of being written or assigned.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            #pragma warning disable CA1861 // Avoid constant arrays as arguments
            // Returns the one-element array that becomes the full member list of
            // MultiplePointStatusList.
            return properties;
            #pragma warning restore CA1861 // Avoid constant arrays as arguments
        }

        /// <summary>
        /// Fast-path writer that wraps the Points value in an object with a single member. The
        /// nested value is written by the IdStatusList handler rather than through the options.
        /// </summary>
        private void MultiplePointStatusListSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Response.Models.MultiplePointStatusList value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // The property name is written before the nested handler runs, so whatever that
            // handler emits, including a null, becomes the value of this member.
            writer.WriteStartObject();
            writer.WritePropertyName(PropName_points);
            // value.Points is passed on as it is, with no null check at this level.
            IdStatusListSerializeHandler(writer, value.Points);
            writer.WriteEndObject();
        }

#pragma warning disable SYSLIB1223
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.PointStatus> PointStatus
        {
            // Same lazy caching pattern as the other type-info properties. The first access goes
            // through Options.GetTypeInfo and Create_PointStatus, and later accesses read the
            // field.
            get => _PointStatus ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.PointStatus>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.Models.PointStatus));
        }
#pragma warning restore SYSLIB1223
        /// <summary>
        /// Builds the PointStatus contract. Its members span two types: Status on PointStatus
        /// itself and PointId on the SinglePoint base type.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.PointStatus> Create_PointStatus(global::System.Text.Json.JsonSerializerOptions options)
        {
            // Uses a runtime custom converter for PointStatus when the options supply one.
            // Otherwise it falls through to the object metadata below.
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.Models.PointStatus>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.PointStatus> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Response.Models.PointStatus>
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.Response.Models.PointStatus(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => PointStatusPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.PointStatus).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = PointStatusSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.Models.PointStatus>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds two descriptors: the byte Status first and the inherited int PointId second. That
        /// is the same order the fast-path handler writes them.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] PointStatusPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            // Status is a byte, so the default byte converter applies. JSON values outside 0 to
            // 255 cannot be read into it.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<byte>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.PointStatus),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.PointStatus)obj).Status,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.PointStatus)obj).Status = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Status",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.PointStatus).GetProperty("Status", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(byte), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<byte>(options, info0);

            // DeclaringType is SinglePoint because PointId is inherited. The accessors cast to
            // SinglePoint, which works for PointStatus instances because they derive from it.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<int>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.RequestContracts.SinglePoint),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.RequestContracts.SinglePoint)obj).PointId,
                Setter = static (obj, value) => ((global::Connect.Models.REST.RequestContracts.SinglePoint)obj).PointId = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "PointId",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.RequestContracts.SinglePoint).GetProperty("PointId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(int), global::System.Array.Empty<global::System.Type>(), null)
            };
            // Slot 1 completes the array; no nullability flags are set here because both members
            // are value types.
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<int>(options, info1);

            return properties;
        }

        /// <summary>
        /// Fast-path writer for PointStatus. Example: Status 2 and PointId 57 produce an object
        /// with the two numbers, Status first.
        /// </summary>
        private void PointStatusSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Response.Models.PointStatus value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // The start-object token must come before either member is written; the end-object
            // token closes both.
            writer.WriteStartObject();
            // Property 'PointId' is inlined from base class 'Connect.Models.REST.RequestContracts.SinglePoint'.
            writer.WriteNumber(PropName_status, (byte)value.Status);
            // PointId is read straight from the instance even though it is declared on the base
            // type, so no separate base-type handler is called.
            writer.WriteNumber(PropName_pointId, value.PointId);
            writer.WriteEndObject();
        }

#pragma warning disable SYSLIB1223
        /// <summary>
        /// Defines the source generated JSON serialization contract metadata for a given type.
        /// </summary>
        public global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.VersionInfo> VersionInfo
        {
            // Lazy accessor for the VersionInfo contract, following the same Options.GetTypeInfo
            // route through Create_VersionInfo.
            get => _VersionInfo ??= (global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.VersionInfo>)Options.GetTypeInfo(typeof(global::Connect.Models.REST.Response.Models.VersionInfo));
        }
#pragma warning restore SYSLIB1223
        /// <summary>
        /// Builds the VersionInfo contract for these options, or takes the custom-converter
        /// contract when the options supply one, and marks this context as its source.
        /// </summary>
        private global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.VersionInfo> Create_VersionInfo(global::System.Text.Json.JsonSerializerOptions options)
        {
            if (!TryGetTypeInfoForRuntimeCustomConverter<global::Connect.Models.REST.Response.Models.VersionInfo>(options, out global::System.Text.Json.Serialization.Metadata.JsonTypeInfo<global::Connect.Models.REST.Response.Models.VersionInfo> jsonTypeInfo))
            {
                var objectInfo = new global::System.Text.Json.Serialization.Metadata.JsonObjectInfoValues<global::Connect.Models.REST.Response.Models.VersionInfo>
                {
                    ObjectCreator = static () => new global::Connect.Models.REST.Response.Models.VersionInfo(),
                    ObjectWithParameterizedConstructorCreator = null,
                    PropertyMetadataInitializer = _ => VersionInfoPropInit(options),
                    ConstructorParameterMetadataInitializer = null,
                    ConstructorAttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.VersionInfo).GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, global::System.Array.Empty<global::System.Type>(), null),
                    SerializeHandler = VersionInfoSerializeHandler
                };

                jsonTypeInfo = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreateObjectInfo<global::Connect.Models.REST.Response.Models.VersionInfo>(options, objectInfo);
                jsonTypeInfo.NumberHandling = default;
            }

            jsonTypeInfo.OriginatingResolver = this;
            return jsonTypeInfo;
        }

        /// <summary>
        /// Builds two string descriptors, Version then BuildTime, both declared on VersionInfo and
        /// both marked non-nullable for get and set.
        /// </summary>
        private static global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[] VersionInfoPropInit(global::System.Text.Json.JsonSerializerOptions options)
        {
            var properties = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfo[2];

            // Version is a plain read-write string with no name override, so its JSON name follows
            // the options' naming rules on the metadata path.
            var info0 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.VersionInfo),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.VersionInfo)obj).Version,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.VersionInfo)obj).Version = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "Version",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.VersionInfo).GetProperty("Version", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[0] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info0);
            // Under options that enforce nullable annotations, a null Version on write, or a JSON
            // null on read, is rejected.
            properties[0].IsGetNullable = false;
            properties[0].IsSetNullable = false;

            // BuildTime is kept as a string, so the JSON carries whatever text it holds; there is
            // no date parsing or formatting on either path.
            var info1 = new global::System.Text.Json.Serialization.Metadata.JsonPropertyInfoValues<string>
            {
                IsProperty = true,
                IsPublic = true,
                IsVirtual = false,
                DeclaringType = typeof(global::Connect.Models.REST.Response.Models.VersionInfo),
                Converter = null,
                Getter = static obj => ((global::Connect.Models.REST.Response.Models.VersionInfo)obj).BuildTime,
                Setter = static (obj, value) => ((global::Connect.Models.REST.Response.Models.VersionInfo)obj).BuildTime = value,
                IgnoreCondition = default,
                HasJsonInclude = false,
                IsExtensionData = false,
                NumberHandling = default,
                PropertyName = "BuildTime",
                JsonPropertyName = null,
                AttributeProviderFactory = static () => typeof(global::Connect.Models.REST.Response.Models.VersionInfo).GetProperty("BuildTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, typeof(string), global::System.Array.Empty<global::System.Type>(), null)
            };
            properties[1] = global::System.Text.Json.Serialization.Metadata.JsonMetadataServices.CreatePropertyInfo<string>(options, info1);
            properties[1].IsGetNullable = false;
            properties[1].IsSetNullable = false;

            return properties;
        }

        /// <summary>
        /// Fast-path writer for VersionInfo. It emits the two strings in the same order as the
        /// metadata array.
        /// </summary>
        private void VersionInfoSerializeHandler(global::System.Text.Json.Utf8JsonWriter writer, global::Connect.Models.REST.Response.Models.VersionInfo value)
        {
            if (value is null)
            {
                writer.WriteNullValue();
                return;
            }

            // Both members are always written. A null string passed to WriteString becomes a JSON
            // null value rather than being left out.
            writer.WriteStartObject();
            // Example: Version "2.1" and BuildTime "build-1" produce an object with those two
            // string members, in that order.
            writer.WriteString(PropName_version, value.Version);
            writer.WriteString(PropName_buildTime, value.BuildTime);
            writer.WriteEndObject();
        }
    }
}
