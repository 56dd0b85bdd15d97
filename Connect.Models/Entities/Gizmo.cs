/*
 * Wraps a Device for REST communication. Identity, firmware details and the authorization flag are
 * read from or written through to the parent device. Data, REST request logs and errors are all
 * forwarded to the parent. The credentials and the connection type are chosen from the device's
 * model and from whether its password is its serial number. Error text containing "timeout" is
 * turned into the RESTTimeout flag rather than stored as an error.
 */
using System.Runtime.CompilerServices;
using Connect.Library;
using Connect.Models.Enums;

namespace Connect.Models.Entities;

public sealed class Gizmo : CommonBase
{
    private ConnectionType _connectionType;
    private bool _restTimeout;
    private bool _restCommandFailed;
    private Device _parent;

    public string UserName => AppSettings.DeviceUsername;
    public string Password { get; set; }
    public bool IsPlus => _parent.IsPlus;
    public string IPAddress => _parent.IPAddress;
    public string SerialNumber => _parent.SerialNumber;
    public string FirmwareVersion
    {
        get { return _parent.FirmwareVersion; }
        set { _parent.FirmwareVersion = value; }
    }
    public string BuildTime => _parent.BuildTime;
    public int OverrideTimeout { get; set; }
    public bool Unauthorized
    {
        get { return _parent.Unauthorized; }
        set { _parent.Unauthorized = value; }
    }
    public bool RESTTimeout
    {
        get { return _restTimeout; }
        set
        {
            _restTimeout = value;
            // Each change is also recorded on the parent under the key "RESTTimeout".
            _parent.Add(nameof(RESTTimeout), value);
        }
    }
    public bool RESTCommandFailed
    {
        get { return _restCommandFailed; }
        set
        {
            _restCommandFailed = value;
            _parent.Add(nameof(RESTCommandFailed), value);
        }
    }
    public override string ErrorMessage
    {
        get { return base.ErrorMessage; }
        set
        {
            // Timeout text is matched without regard to case. It is neither stored nor passed to
            // the parent as an error; only the timeout flag is set.
            if (value.Contains("timeout", StringComparison.OrdinalIgnoreCase))
            {
                RESTTimeout = true;
                return;
            }
            else
            {
                // Other messages are stored here and on the parent, and are added to the parent's
                // error list.
                _parent.ErrorMessage = base.ErrorMessage = value;
                _parent.AddError(value);
            }
        }
    }
    public ConnectionType State { get { return _connectionType; } set { _connectionType = value; } }
    public bool IsADevice { get; set; }

    public Gizmo(Device device)
    {
        ArgumentNullException.ThrowIfNull(device);

        _parent         = device;
        // Devices whose password is their serial number use that serial number as the password.
        Password        = device.SerialNumberPassword ? device.SerialNumber : device.Password;

        // Non-Plus devices always use ThirtyTwo. Plus devices use PlusSerial or Plus, according to
        // the same serial-password flag that chose Password.
        if (!IsPlus) { State = ConnectionType.ThirtyTwo; }
        else { State = device.SerialNumberPassword ? ConnectionType.PlusSerial : ConnectionType.Plus; }

        OverrideTimeout     = -1;
        IsADevice           = true;
        _restTimeout        = false;
        _restCommandFailed  = false;
        _errorMessage       = string.Empty;
    }

    public override string ToString()
    {
        return _parent.ToString();
    }

    /// <summary>
    /// Counts as empty only when the parent has neither an IP address nor a serial number.
    /// </summary>
    public override bool IsEmpty => string.IsNullOrEmpty(IPAddress) && string.IsNullOrEmpty(SerialNumber);

    public string GetPassword()
    {
        // An empty Password falls back to the default password from the app settings for the
        // device's model.
        if (!string.IsNullOrEmpty(Password)) { return Password; }
        else if (!IsPlus)
        {
            return AppSettings.EIDC32Password;
        }
        else
        {
            return AppSettings.EIDCPlusPassword;
        }
    }

    public string GetPassword(ConnectionType state)
    {
        // PlusSerial always uses the serial number, ignoring Password.
        return state == ConnectionType.PlusSerial ? SerialNumber : GetPassword();
    }
    public void Add(string key, string value)
    {
        _parent.Add(key, value);
    }
    public void Add(string key, bool value)
    {
        _parent.Add(key, value);
    }
    public void Add(string key, int value)
    {
        _parent.Add(key, value);
    }
    public void Add(DeviceData info)
    {
        _parent.Add(info);
    }
    public void Add(Models.REST.RESTResponse response, TimeSpan duration)
    {
        _parent.AddRESTRequest(response, duration);
    }
    public void Add(Models.REST.RESTResponse response, string body, TimeSpan duration)
    {
        _parent.AddRESTRequest(response, body, duration);
    }
    public void AddError(string message, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "")
    {
        // The ErrorMessage setter already passes non-timeout text to the parent's AddError. This
        // method then calls the parent again with the caller's member and file. Timeout text
        // reaches the parent's error log only through this second call.
        ErrorMessage = message;
        _parent.AddError(message, memberName, sourceFilePath);
    }
    public void AddError(Exception ex, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "")
    {
        ErrorMessage = ex.Message;
        _parent.AddError(ex, memberName, sourceFilePath);
    }
}
