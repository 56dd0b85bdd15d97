/*
 * Holds the settings for connecting to a hosted service: a primary and a secondary host, each with
 * address, port and SSL flag, plus retry timing, a site key and certificate options. The object
 * covers two device families, chosen by IsPlus. Load accepts either HostedConfigParameters32 or
 * HostedConfigParametersPlus, and Save returns the type that matches IsPlus. Each family carries
 * only some of the fields, and Load fills the rest with fixed values. Every public setter raises a
 * change notification. Static helpers convert the object and both parameter types to and from JSON
 * through a source-generated context, and two methods flatten the settings into display rows.
 */
using Connect.Library;
using Connect.Models.Entities.ListClasses;
using Connect.Models.Enums;
using Connect.Models.JSONContext;
using Connect.Models.REST.CommonModels;
using Connect.Models.REST.Interfaces;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Connect.Models.Entities
{
    public sealed class HostedConfig : CommonBase
    {
        #region Local Fields

        private string _primaryHostAddress;
        private int _primaryPort;
        private bool _primarySSL;
        private string _secondaryHostAddress;
        private int _secondaryPort;
        private bool _secondarySSL;
        private int _retryInterval;
        private int _maxRandomRetryInterval;
        private string _siteKey;
        private bool _enabled;
        private bool _sslCertVerification;

        /// <summary>
        /// Only the Plus parameter type carries this flag; the 32 load path always resets it to
        /// false.
        /// </summary>
        private bool _bypassCertServer;
        private bool _isPlus;
        /// <summary>
        /// Backs UpdateInProgress, which is excluded from JSON and not copied by the copy
        /// constructor.
        /// </summary>
        private bool _inProgress;

        #endregion


        #region Public Properties

        [JsonPropertyName("isPlus")]
        public bool IsPlus
        {
            get => _isPlus;
            set
            {
                _isPlus = value;
                // Switching family overwrites both ports with that family's default port, so
                // IsPlus must be set before the ports whenever both are assigned.
                PrimaryPort = SecondaryPort = value ? Global.EIDCPlusPort : Global.EIDC32Port;
                RaisePropertyChanged("IsPlus");
            }
        }

        [JsonPropertyName("primaryHostAddress")]
        public string PrimaryHostAddress
        {
            get => _primaryHostAddress;
            set
            {
                _primaryHostAddress = value;
                RaisePropertyChanged("PrimaryHostAddress");
            }
        }

        [JsonPropertyName("primaryPort")]
        public int PrimaryPort
        {
            get => _primaryPort;
            set
            {
                _primaryPort = value;
                RaisePropertyChanged("PrimaryPort");
            }
        }

        [JsonPropertyName("secondaryHostAddress")]
        public string SecondaryHostAddress
        {
            get => _secondaryHostAddress;
            set
            {
                _secondaryHostAddress = value;
                RaisePropertyChanged("SecondaryHostAddress");
            }
        }

        [JsonPropertyName("secondaryPort")]
        public int SecondaryPort
        {
            get => _secondaryPort;
            set
            {
                _secondaryPort = value;
                RaisePropertyChanged("SecondaryPort");
            }
        }

        [JsonPropertyName("retryInterval")]
        public int RetryInterval
        {
            get => _retryInterval;
            set
            {
                _retryInterval = value;
                RaisePropertyChanged("RetryInterval");
            }
        }

        [JsonPropertyName("maxRandomRetryInterval")]
        public int MaxRandomRetryInterval
        {
            get => _maxRandomRetryInterval;
            set
            {
                _maxRandomRetryInterval = value;
                RaisePropertyChanged("MaxRandomRetryInterval");
            }
        }

        [JsonPropertyName("siteKey")]
        public string SiteKey
        {
            get => _siteKey;
            set
            {
                _siteKey = value;
                RaisePropertyChanged("SiteKey");
            }
        }

        [JsonPropertyName("bypassCertServer")]
        public bool BypassCertServer
        {
            get => _bypassCertServer;
            set
            {
                _bypassCertServer = value;
                RaisePropertyChanged("BypassCertServer");
            }
        }


        [JsonPropertyName("primarySsl")]
        public bool PrimarySSL
        {
            get => _primarySSL;
            set
            {
                _primarySSL = value;
                RaisePropertyChanged("PrimarySSL");
            }
        }

        [JsonPropertyName("secondarySsl")]
        public bool SecondarySSL
        {
            get => _secondarySSL;
            set
            {
                _secondarySSL = value;
                RaisePropertyChanged("SecondarySSL");
            }
        }

        [JsonPropertyName("enabled")]
        public bool Enabled
        {
            get => _enabled;
            set
            {
                _enabled = value;
                RaisePropertyChanged("Enabled");
            }
        }

        [JsonPropertyName("sslCertVerification")]
        public bool SSLCertVerification
        {
            get => _sslCertVerification;
            set
            {
                _sslCertVerification = value;
                RaisePropertyChanged("SSLCertVerification");
            }
        }

        [JsonIgnore]
        public bool UpdateInProgress
        {
            get => _inProgress;
            set
            {
                _inProgress = value;
                RaisePropertyChanged("UpdateInProgress");
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The defaults describe an enabled Plus configuration: empty host addresses, both ports at
        /// Global.EIDCPlusPort, SSL and certificate verification on, and retry values from
        /// DefaultValues.
        /// </summary>
        public HostedConfig()
        {
            _primaryHostAddress = string.Empty;
            _primaryPort = Global.EIDCPlusPort;
            _primarySSL = true;
            _secondaryHostAddress = string.Empty;
            _secondaryPort = Global.EIDCPlusPort;
            _secondarySSL = true;
            _retryInterval = DefaultValues.RetryInterval;
            _maxRandomRetryInterval = DefaultValues.MaxRandomRetryInterval;
            _siteKey = string.Empty;
            _enabled = true;
            _sslCertVerification = true;
            
            _bypassCertServer = false;
            _isPlus = true;
            _inProgress = false;
        }

        /// <summary>
        /// Creates a default-valued object whose IsEmpty flag is the given value; Deserialize uses
        /// it with true as its fallback result.
        /// </summary>
        public HostedConfig(bool isEmpty) : this() => IsEmpty = isEmpty;

        public HostedConfig(HostedConfig config) : this()
        {
            ArgumentNullException.ThrowIfNull(config, nameof(config));

            // An empty source copies nothing: the new object keeps the constructor defaults and
            // only IsEmpty is set.
            if (config.IsEmpty)
            {
                IsEmpty = true;
                return;
            }

            PrimaryHostAddress = config.PrimaryHostAddress;
            SecondaryHostAddress = config.SecondaryHostAddress;
            PrimaryPort = config.PrimaryPort;
            SecondaryPort = config.SecondaryPort;
            PrimarySSL = config.PrimarySSL;
            SecondarySSL = config.SecondarySSL;
            RetryInterval = config.RetryInterval;
            MaxRandomRetryInterval = config.MaxRandomRetryInterval;
            SiteKey = config.SiteKey;
            Enabled = config.Enabled;
            SSLCertVerification = config.SSLCertVerification;
            BypassCertServer = config.BypassCertServer;
            // Written to the field instead of through IsPlus, because that setter would replace
            // the ports copied above with the family default port.
            _isPlus = config.IsPlus;
            IsEmpty = false;
        }

        /// <summary>
        /// Starts from the defaults and then applies Load, so an empty or unrecognised parameter
        /// object leaves those defaults in place.
        /// </summary>
        public HostedConfig(IHostedConfigParameters data) : this() => Load(data);

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets the settings for the current family without changing IsPlus. For Plus the
        /// addresses are cleared and the bypass is turned off, while the SSL flags and Enabled keep
        /// their current values. For 32 the addresses come from the AppSettings registration
        /// values, SSL and Enabled are switched on, and BypassCertServer is left unchanged. Both
        /// paths then set the shared fields and clear IsEmpty.
        /// </summary>
        public void SetDefaultConfig()
        {
            if (_isPlus)
            {
                PrimaryHostAddress = SecondaryHostAddress = string.Empty;
                // The ports are set here explicitly because IsPlus is not reassigned, so its
                // setter does not run.
                PrimaryPort = SecondaryPort = Global.EIDCPlusPort;
                BypassCertServer = false;
            }
            else
            {
                PrimaryHostAddress = AppSettings.RegistrationPrimary;
                SecondaryHostAddress = AppSettings.RegistrationSecondary;
                PrimaryPort = SecondaryPort = Global.EIDC32Port;
                PrimarySSL = SecondarySSL = true;
                Enabled = true;
            }

            IsEmpty = false;
            SSLCertVerification = true;
            SiteKey = string.Empty;
            RetryInterval = DefaultValues.RetryInterval;
            MaxRandomRetryInterval = DefaultValues.MaxRandomRetryInterval;
        }

        /// <summary>
        /// Dispatches on the runtime type of data. A parameter object flagged empty only marks this
        /// object empty and leaves every other field as it was. A type that matches neither case
        /// changes nothing.
        /// </summary>
        public void Load(IHostedConfigParameters data)
        {
            if (data.IsEmpty)
            {
                IsEmpty = true;
                return;
            }

            switch (data)
            {
                case HostedConfigParameters32 data32:
                    Load(data32);
                    break;
                case HostedConfigParametersPlus dataPlus:
                    Load(dataPlus);
                    break;
                default:
                    break;
            }
        }

        private void Load(HostedConfigParameters32 data)
        {
            // IsPlus goes first because its setter resets both ports; the ports loaded just below
            // then replace that default.
            IsPlus = false;

            PrimaryHostAddress = data.PrimaryHostAddress;
            PrimaryPort = data.PrimaryPort;
            // The 32 format stores flags as integers. Only the value 1 counts as true, so 0, 2 or
            // any other number reads as false.
            PrimarySSL = data.PrimarySSL == 1;
            SecondaryHostAddress = data.SecondaryHostAddress;
            SecondaryPort = data.SecondaryPort;
            SecondarySSL = data.SecondarySSL == 1;
            RetryInterval = data.RetryInterval;
            MaxRandomRetryInterval = data.MaxRandomRetryInterval;
            SiteKey = data.SiteKey;
            Enabled = data.Enabled == 1;
            // A missing certificate-verification value becomes 0 through GetValueOrDefault and
            // therefore reads as false.
            SSLCertVerification = data.SSLCertVerification.GetValueOrDefault() == 1;

            // The 32 format has no bypass field, so the bypass is forced off.
            BypassCertServer = false;
            IsEmpty = false;
        }

        private void Load(HostedConfigParametersPlus data)
        {
            IsPlus = true;

            PrimaryHostAddress = data.PrimaryHostAddress;
            PrimaryPort = data.PrimaryPort;
            SecondaryHostAddress = data.SecondaryHostAddress;
            SecondaryPort = data.SecondaryPort;
            RetryInterval = data.RetryInterval;
            MaxRandomRetryInterval = data.MaxRandomRetryInterval;
            SiteKey = data.SiteKey;
            // Only the value 1 enables the bypass.
            BypassCertServer = data.BypassCertServer == 1;

            // The Plus format has no SSL, enabled or certificate-verification fields, so all four
            // are fixed to true.
            PrimarySSL = true;
            SecondarySSL = true;
            Enabled = true;
            SSLCertVerification = true;
            IsEmpty = false;
        }

        /// <summary>
        /// Builds the parameter type that matches IsPlus, turning each bool into 1 or 0. Fields the
        /// chosen format lacks are dropped: a Plus save loses the SSL flags, Enabled and
        /// SSLCertVerification, and a 32 save loses BypassCertServer. Reloading the result
        /// therefore sets those fields to the fixed values of the matching Load overload. IsEmpty
        /// is not consulted.
        /// </summary>
        public IHostedConfigParameters Save()
        {
            if (IsPlus)
            {
                var data = new HostedConfigParametersPlus
                {
                    PrimaryHostAddress = PrimaryHostAddress,
                    PrimaryPort = PrimaryPort,
                    SecondaryHostAddress = SecondaryHostAddress,
                    SecondaryPort = SecondaryPort,
                    RetryInterval = RetryInterval,
                    MaxRandomRetryInterval = MaxRandomRetryInterval,
                    SiteKey = SiteKey,
                    BypassCertServer = BypassCertServer ? 1 : 0
                };

                return data;
            }
            else
            {
                var data = new HostedConfigParameters32
                {
                    PrimaryHostAddress = PrimaryHostAddress,
                    PrimaryPort = PrimaryPort,
                    PrimarySSL = PrimarySSL ? 1 : 0,
                    SecondaryHostAddress = SecondaryHostAddress,
                    SecondaryPort = SecondaryPort,
                    SecondarySSL = SecondarySSL ? 1 : 0,
                    RetryInterval = RetryInterval,
                    MaxRandomRetryInterval = MaxRandomRetryInterval,
                    SiteKey = SiteKey,
                    Enabled = Enabled ? 1 : 0,
                    SSLCertVerification = SSLCertVerification ? 1 : 0
                };
                return data;
            }
        }

        /// <summary>
        /// Returns "Empty" for an empty object; otherwise returns the primary address and port
        /// joined by one space.
        /// </summary>
        public override string ToString() => IsEmpty ? "Empty" : PrimaryHostAddress + " " + PrimaryPort.ToString();

        /// <summary>
        /// Appends rows under DICategory.HostedConfig. The SSL rows appear only for the 32 family,
        /// since the Plus family fixes SSL on.
        /// </summary>
        public void ReportProperties(DataList infoList)
        {
            if (IsPlus)
            {
                infoList.Add(DisplayStrings.PrimaryAddress, PrimaryHostAddress, DICategory.HostedConfig);
                infoList.Add(DisplayStrings.PrimaryAddressPort, PrimaryPort, DICategory.HostedConfig);
                infoList.Add(DisplayStrings.SecondaryAddress, SecondaryHostAddress, DICategory.HostedConfig);
                infoList.Add(DisplayStrings.SecondaryAddressPort, SecondaryPort, DICategory.HostedConfig);
            }
            else
            {
                infoList.Add(DisplayStrings.PrimaryAddress, PrimaryHostAddress, DICategory.HostedConfig);
                infoList.Add(DisplayStrings.PrimaryAddressPort, PrimaryPort, DICategory.HostedConfig);
                infoList.Add(DisplayStrings.PrimaryAddressSSL, PrimarySSL, DICategory.HostedConfig);
                infoList.Add(DisplayStrings.SecondaryAddress, SecondaryHostAddress, DICategory.HostedConfig);
                infoList.Add(DisplayStrings.SecondaryAddressPort, SecondaryPort, DICategory.HostedConfig);
                infoList.Add(DisplayStrings.SecondaryAddressSSL, SecondarySSL, DICategory.HostedConfig);
            }

            infoList.Add(DisplayStrings.RetryInterval, RetryInterval, DICategory.HostedConfig);
            infoList.Add(DisplayStrings.MaxRetryInterval, MaxRandomRetryInterval, DICategory.HostedConfig);
            infoList.Add(DisplayStrings.CustomerSiteId, SiteKey, DICategory.HostedConfig);

            if (IsPlus)
            {
                // This row uses a literal label and the overload without a category, unlike the
                // rows above.
                infoList.Add("BypassCertServer", BypassCertServer);
            }
        }

        // Serialization helper methods
        public static HostedConfig Deserialize(string json)
        {
            // Null or empty input, a parse failure of any kind and a JSON null all give an object
            // flagged empty, never an exception or null.
            if (string.IsNullOrEmpty(json))
                return new HostedConfig(true);

            try
            {
                // Properties are applied through their setters. An isPlus member read after the
                // port members therefore replaces those ports with the family default.
                return JsonSerializer.Deserialize(json, HostedConfigJsonContext.Default.HostedConfig) ?? new HostedConfig(true);
            }
            catch
            {
                return new HostedConfig(true);
            }
        }

        /// <summary>
        /// Each Serialize overload uses the source-generated metadata for its exact type from
        /// HostedConfigJsonContext; UpdateInProgress is left out by its JsonIgnore attribute.
        /// </summary>
        public static string Serialize(HostedConfig data) => JsonSerializer.Serialize(data, HostedConfigJsonContext.Default.HostedConfig);

        public static string Serialize(HostedConfigParametersPlus data) => JsonSerializer.Serialize(data, HostedConfigJsonContext.Default.HostedConfigParametersPlus);

        public static string Serialize(HostedConfigParameters32 data) => JsonSerializer.Serialize(data, HostedConfigJsonContext.Default.HostedConfigParameters32);

		/// <summary>
		/// Builds label/value rows, each label ending with DisplayStrings.Colon. The fixed order is
		/// primary host and port, secondary host and port, the two retry values, then the site key.
		/// The SSL rows, labelled with the plain text SSL, are added only for the 32 family, and
		/// the bypass row only for Plus.
		/// </summary>
		public List<LabelValue> BuildInspectionList()
		{
			List<LabelValue> infoList = [];

			infoList.Add(new LabelValue(DisplayStrings.PrimaryAddress + DisplayStrings.Colon, PrimaryHostAddress));
			infoList.Add(new LabelValue(DisplayStrings.PrimaryAddressPortAbbr + DisplayStrings.Colon, PrimaryPort));
			
			if (!IsPlus)
            {
				infoList.Add(new LabelValue("SSL" + DisplayStrings.Colon, PrimarySSL));
			}

			infoList.Add(new LabelValue(DisplayStrings.SecondaryAddress + DisplayStrings.Colon, SecondaryHostAddress));
			infoList.Add(new LabelValue(DisplayStrings.SecondaryAddressPort + DisplayStrings.Colon, SecondaryPort));

			if (!IsPlus)
            {
				infoList.Add(new LabelValue("SSL" + DisplayStrings.Colon, SecondarySSL));
			}
			// The retry interval is rendered through GetLocalizedEnumString for RetryValues, with
			// DisplayStrings.NotSet passed as its second argument, while the maximum random
			// interval is shown as a plain number.
			infoList.Add(new LabelValue(DisplayStrings.RetryInterval + DisplayStrings.Colon, GetLocalizedEnumString<RetryValues>(RetryInterval, DisplayStrings.NotSet)));
			infoList.Add(new LabelValue(DisplayStrings.MaxRetryInterval + DisplayStrings.Colon, MaxRandomRetryInterval));
			infoList.Add(new LabelValue(DisplayStrings.CustomerSiteId + DisplayStrings.Colon, SiteKey));

			if (IsPlus)
            {
				infoList.Add(new LabelValue(DisplayStrings.BypassCertServer + DisplayStrings.Colon, BypassCertServer));
			}

			return infoList;
        }
        #endregion
    }
}
