/*
 * Supplies commands for the network-settings view model. Init builds refresh, send and back
 * commands, and ValidateInputAsync checks the entered addresses before the inherited SendAsync
 * pushes them to the selected device. The checks cover IP address, subnet mask and gateway, plus
 * DNS server only for devices whose IsPlus flag is set. Each value is tested first for blank and
 * then for format through Global.ValidateIPAddress, and the first failure stops the run with a
 * logged and displayed message. The explicit interface members forward to the inherited
 * implementations, so the object can be used through its command interface.
 */
using System.Windows.Input;
using Connect.Library;
using Connect.Models.Entities;
using Connect.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.CommandClasses;

public sealed class NetworkInfoViewModelCommands : NetworkInfoViewModel, Interfaces.INetworkInfoViewModelCommands
{
    /// <summary>
    /// Typed logger passed to LogException when validation or sending throws.
    /// </summary>
    private readonly ILogger<NetworkInfoViewModelCommands> _logger;

    /// <summary>
    /// The logger and the device repository both go to the base class; only the logger is also kept
    /// here.
    /// </summary>
    public NetworkInfoViewModelCommands(ILogger<NetworkInfoViewModelCommands> logger, Connect.Repositories.Interfaces.IDeviceRepository repo) : base(logger, repo)
    {
        _logger = logger;
    }

    #region Command Declaration
    /// <inheritdoc cref="NetworkInfoViewModel.SendToDeviceCommand"/>
    public ICommand SendToDeviceCommand { get; set; }

    /// <inheritdoc cref="NetworkInfoViewModel.BackCommand"/>
    public ICommand BackCommand { get; set; }

    /// <inheritdoc cref="NetworkInfoViewModel.RefreshCommand"/>
    public ICommand RefreshCommand { get; set; }
    #endregion


    /// <inheritdoc cref="NetworkInfoViewModel.Init(bool)"/>
    public override void Init(bool setObjects)
    {
        // The base initialisation runs first; the commands are created only when setObjects is
        // true and the property is still null, so repeated calls keep the same instances.
        base.Init(setObjects);
        if (setObjects)
        {
            if (RefreshCommand is null)
            {
                // Refresh passes refresh: true; the interface GetAsync further down forwards
                // whatever flag its caller supplies.
                RefreshCommand = new Command(async () => await GetAsync(refresh: true), () => true);
            } /* End if (RefreshCommand is null) */

            if (SendToDeviceCommand is null)
            {
                // The send button runs validation first, and SendAsync is reached only when every
                // check passes.
                SendToDeviceCommand = new Command(async () => await ValidateInputAsync(), () => true);
            } /* End if (SendToDeviceCommand is null) */

            if (BackCommand is null)
            {
                BackCommand = new Command(async () => await GoBack(), () => true);
            } /* End if (BackCommand is null) */
        } /* End if (setObjects) */
    } /* End Init */

    /// <inheritdoc cref="NetworkInfoViewModel.ValidateInputAsync"/>
    public async Task ValidateInputAsync()
    {
        const string currentMethod = nameof(ValidateInputAsync);
        // The same header is used as the alert title for every validation failure.
        string header = DisplayStrings.NetworkInfo_Save;
        LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        try
        {
            // A null NetworkInfo throws here, and the catch below only logs it, so the user sees
            // no alert.
            ArgumentNullException.ThrowIfNull(NetworkInfo, nameof(NetworkInfo));

            string msg = string.Empty;
            // Each field is tested for blank before its format, so an empty value gets the "cannot
            // be blank" text rather than the "invalid" text.
            if (string.IsNullOrEmpty(NetworkInfo.IPAddress))
            {
                msg = string.Format(DisplayStrings.ValueCannotBeBlank, DisplayStrings.IPAddress);
                LogAndDisplay(currentMethod, msg, header);
                return;
            } /* End if (string.IsNullOrEmpty(NetworkInfo.IPAddress)) */

            if (!Global.ValidateIPAddress(NetworkInfo.IPAddress))
            {
                // The invalid-value message includes both the field label and the rejected text.
                msg = string.Format(DisplayStrings.ValueInvalidWValue, DisplayStrings.IPAddress, NetworkInfo.IPAddress);
                LogAndDisplay(currentMethod, msg, header);
                return;
            } /* End if (!Global.ValidateIPAddress(NetworkInfo.IPAddress)) */

            if (string.IsNullOrEmpty(NetworkInfo.SubnetMask))
            {
                msg = string.Format(DisplayStrings.ValueCannotBeBlank, DisplayStrings.SubnetMask);
                LogAndDisplay(currentMethod, msg, header);
                return;
            } /* End if (string.IsNullOrEmpty(NetworkInfo.SubnetMask)) */

            // The subnet mask is checked with the same address validator as the IP address and the
            // gateway.
            if (!Global.ValidateIPAddress(NetworkInfo.SubnetMask))
            {
                msg = string.Format(DisplayStrings.ValueInvalidWValue, DisplayStrings.SubnetMask, NetworkInfo.SubnetMask);
                LogAndDisplay(currentMethod, msg, header);
                return;
            } /* End if (!Global.ValidateIPAddress(NetworkInfo.SubnetMask)) */

            if (string.IsNullOrEmpty(NetworkInfo.Gateway))
            {
                msg = string.Format(DisplayStrings.ValueCannotBeBlank, DisplayStrings.Gateway);
                LogAndDisplay(currentMethod, msg, header);
                return;
            } /* End if (string.IsNullOrEmpty(NetworkInfo.Gateway)) */

            if (!Global.ValidateIPAddress(NetworkInfo.Gateway))
            {
                msg = string.Format(DisplayStrings.ValueInvalidWValue, DisplayStrings.Gateway, NetworkInfo.Gateway);
                LogAndDisplay(currentMethod, msg, header);
                return;
            } /* End if (!Global.ValidateIPAddress(NetworkInfo.Gateway)) */

            // A DNS server is required only when the selected device has IsPlus set; otherwise the
            // field is not checked. A null SelectedDevice throws here and is caught below.
            if (SelectedDevice.IsPlus)
            {
                if (string.IsNullOrEmpty(NetworkInfo.DNSServer))
                {
                    msg = string.Format(DisplayStrings.ValueCannotBeBlank, DisplayStrings.DNSServer);
                    LogAndDisplay(currentMethod, msg, header);
                    return;
                } /* End if (string.IsNullOrEmpty(NetworkInfo.DNSServer)) */

                if (!Global.ValidateIPAddress(NetworkInfo.DNSServer))
                {
                    msg = string.Format(DisplayStrings.ValueInvalidWValue, DisplayStrings.DNSServer, NetworkInfo.DNSServer);
                    LogAndDisplay(currentMethod, msg, header);
                    return;
                } /* End if (!Global.ValidateIPAddress(NetworkInfo.DNSServer)) */
            } /* End if (SelectedDevice.IsPlus) */

            /* Prepare to send to Device (EIDC+ / Garbenia 600 series) */

            if (await SendAsync())
            {
                // Only a true result from SendAsync sets the success status. A false result leaves
                // StatusText unchanged here and shows nothing more.
                StatusText = DisplayStrings.SendNetworkInfoSuccess;
            } /* End if (await SendAsync()) */
        }
        catch (Exception ex)
        {
            // Exceptions are logged but not shown to the user.
            LogException(_logger, currentMethod, ex);
        } /* End Try - Catch Block */
    } /* End Task - ValidateInput */

    #region CommandClasses.Interfaces.INetworkInfo members
    //////
    // INetworkInfoViewModelCommands Overrides
    //////

    /// <inheritdoc cref="NetworkInfoViewModel.GetAsync"/>
    Task Interfaces.INetworkInfoViewModelCommands.GetAsync(bool refresh) => GetAsync(refresh);

    /// <inheritdoc cref="NetworkInfoViewModel.SendAsync"/>
    async Task<bool> Interfaces.INetworkInfoViewModelCommands.SendAsync() => await SendAsync();
    #endregion


    //////
    // IDeviceBaseViewModelCommands Overrides
    //////

    ///<inheritdoc cref="NetworkInfoViewModel.SelectedDevice"/>
    Device Interfaces.IDeviceBaseViewModelCommands.SelectedDevice { get => base.SelectedDevice; set => base.SelectedDevice = value; }

    ///<inheritdoc cref="NetworkInfoViewModel.HasSelectedDevice"/>
    bool Interfaces.IDeviceBaseViewModelCommands.HasSelectedDevice { get => base.HasSelectedDevice; set => base.HasSelectedDevice = value; }

    /// <inheritdoc cref="NetworkInfoViewModel.GetDeviceAsync"/>
    async Task Interfaces.IDeviceBaseViewModelCommands.GetDeviceAsync() => await base.GetDeviceAsync();


    //////
    // IBaseViewModelCommands Overrides
    //////
    
    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, Exception ex) => base.LogException(logger, methodName, ex);

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, object, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, Exception ex) => base.LogException(logger, methodName, content, ex);

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, object, bool, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, bool isMessage, Exception ex) => base.LogException(logger, methodName, content, isMessage, ex);
} /* End Class - NetworkInfoViewModelCommands */
