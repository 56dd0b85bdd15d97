using Connect.Library;
using Connect.Models.REST.Interfaces;
using System.Text.Json.Serialization;

namespace Connect.Models.REST.CommonModels;

/// <summary>
/// This class models the contract that is transmitted across the Connect.REST Hosted API for
/// for configuring an interlink(Plus) device using hosted methodologies.
/// </summary>
public sealed class HostedConfigParametersPlus : CommonBase, IHostedConfigParameters
{
    #region Variables

    private string _primaryHostAddress;
    private int _primaryPort;
    private string _secondaryHostAddress;
    private int _secondaryPort;
    private int _retryInterval;
    private int _maxRandomRetryInterval;
    private string _siteKey;
    /// <summary>
    /// An int flag; ToString treats only 1 as bypass. Unlike HostedConfigParameters32, this
    /// contract has no SSL or Enabled fields.
    /// </summary>
    private int _bypassCertServer;

    #endregion Variables

    #region Properties

    /// <summary>
    /// Gets or sets the primary host address.
    /// </summary>
    /// <value>
    /// The primary host address.
    /// </value>
    public string PrimaryHostAddress
    {
        get => _primaryHostAddress;
        set
        {
            _primaryHostAddress = value;
            // Every setter notifies through RaisePropertyChanged with the property name, even when
            // the new value equals the old one.
            RaisePropertyChanged(nameof(PrimaryHostAddress));
        }
    }

    /// <summary>
    /// Gets or sets the primary port.
    /// </summary>
    /// <value>
    /// The primary port.
    /// </value>
    public int PrimaryPort
    {
        get => _primaryPort;
        set
        {
            _primaryPort = value;
            RaisePropertyChanged(nameof(PrimaryPort));
        }
    }

    /// <summary>
    /// Gets or sets the secondary host address.
    /// </summary>
    /// <value>
    /// The secondary host address.
    /// </value>
    public string SecondaryHostAddress
    {
        get => _secondaryHostAddress;
        set
        {
            _secondaryHostAddress = value;
            RaisePropertyChanged(nameof(SecondaryHostAddress));
        }
    }

    /// <summary>
    /// Gets or sets the secondary port.
    /// </summary>
    /// <value>
    /// The secondary port.
    /// </value>
    public int SecondaryPort
    {
        get => _secondaryPort;
        set
        {
            _secondaryPort = value;
            RaisePropertyChanged(nameof(SecondaryPort));
        }
    }

    /// <summary>
    /// Gets or sets the retry interval.
    /// </summary>
    /// <value>
    /// The retry interval.
    /// </value>
    public int RetryInterval
    {
        get => _retryInterval;
        set
        {
            _retryInterval = value;
            RaisePropertyChanged(nameof(RetryInterval));
        }
    }

    /// <summary>
    /// Gets or sets the max random retry interval.
    /// </summary>
    /// <value>
    /// The max random retry interval.
    /// </value>
    public int MaxRandomRetryInterval
    {
        get => _maxRandomRetryInterval;
        set
        {
            _maxRandomRetryInterval = value;
            RaisePropertyChanged(nameof(MaxRandomRetryInterval));
        }
    }

    /// <summary>
    /// Gets or sets the site key.
    /// </summary>
    /// <value>
    /// The site key.
    /// </value>
    public string? SiteKey
    {
        get => _siteKey;
        set
        {
            // A null value is stored as null; the ! only silences the nullable warning, so the
            // getter can return null.
            _siteKey = value!;
            RaisePropertyChanged(nameof(SiteKey));
        }
    }

    /// <summary>
    /// Gets or sets the bypass cert server.
    /// </summary>
    /// <value>
    /// The bypass cert server.
    /// </value>
    public int BypassCertServer
    {
        get => _bypassCertServer;
        set
        {
            _bypassCertServer = value;
            RaisePropertyChanged(nameof(BypassCertServer));
        }
    }

    /// <summary>
    /// A primary port of 0 or less marks the parameters as empty, regardless of the host addresses.
    /// </summary>
    [JsonIgnore]
    public override bool IsEmpty => PrimaryPort <=0;
    #endregion Properties

    #region Constructor(s)

    /// <summary>
    /// Initializes a new instance of the <see cref="HostedConfigParametersPlus"/> class.
    /// </summary>
    public HostedConfigParametersPlus()
    {
        _primaryHostAddress = string.Empty;
        _primaryPort = 0;
        _secondaryHostAddress = string.Empty;
        _secondaryPort = 0;
        _retryInterval = 0;
        _maxRandomRetryInterval = 0;
        _siteKey = string.Empty;
        _bypassCertServer = 0;
    }
    #endregion Constructor(s)

    #region Methods

    /// <summary>
    /// Multi-line dump with CRLF before each field. Bypass Cert Server prints True only when the
    /// value is exactly 1.
    /// </summary>
    public override string ToString()
    {
        return $"" +
            $"\r\nPrimary Host Address:   {_primaryHostAddress}" +
            $"\r\nPrimary Port:           {_primaryPort}" +
            $"\r\nSecondary Host Address: {_secondaryHostAddress}" +
            $"\r\nSecondary Port:         {_secondaryPort}" +
            $"\r\nRetry Interval:         {_retryInterval}," +
            $"\r\nMax Random Retry Interval: {_maxRandomRetryInterval}," +
            $"\r\nSite Key:               {_siteKey}," +
            $"\r\nBypass Cert Server:     {_bypassCertServer == 1}";
    }
    #endregion Methods
}
