using System.Windows.Input;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.CommandClasses;

/// <summary>
/// Platform specific command overrides for <see cref="InspectionViewModel"/>.
/// </summary>
public sealed class InspectionViewModelCommands : InspectionViewModel, Interfaces.IInspectionViewModelCommands
{
    /// <summary>
    /// Both dependencies go to the base class, which owns them; this type keeps no state of its own
    /// besides BackCommand.
    /// </summary>
    public InspectionViewModelCommands(
        ILogger<InspectionViewModelCommands> logger,
        IDeviceRepository deviceRepo) : base(logger, deviceRepo)
    {
        /* Nothing to do. */
    }

    /// <inheritdoc cref="Interfaces.IInspectionViewModelCommands.BackCommand"/>
    public ICommand BackCommand { get; set; }

    /// <inheritdoc cref="Interfaces.IInspectionViewModelCommands.Init(bool)"/>
    public override void Init(bool setObjects)
    {
        // The base initialisation runs first, so base state is in place before the command is
        // wired.
        base.Init(setObjects);
        // When setObjects is false, BackCommand keeps whatever value it already has.
        if (setObjects)
        {
            // The null check keeps an existing command, including one set through the public
            // setter, so repeated Init calls leave bound controls on the same instance.
            if (BackCommand is null)
            {
                // The async lambda is passed as a plain Action, so Execute returns before GoBack
                // finishes; canExecute always returns true, so the command is never disabled.
                BackCommand = new Command(async () => await GoBack(), () => true);
            } /* End if (BackCommand is null) */
        } /* End if (setObjects) */
    } /* End Init */

    /// <summary>
    /// Gets (all) page data (for <see cref="InspectionViewModelCommands"/>).
    /// </summary>
    void Interfaces.IInspectionViewModelCommands.GetData() => base.GetData();

    ///<inheritdoc cref="Interfaces.IDeviceBaseViewModelCommands.SelectedDevice"/>
    Device Interfaces.IDeviceBaseViewModelCommands.SelectedDevice { get => base.SelectedDevice; set => base.SelectedDevice = value; }

    ///<inheritdoc cref="Interfaces.IDeviceBaseViewModelCommands.HasSelectedDevice"/>
    bool Interfaces.IDeviceBaseViewModelCommands.HasSelectedDevice { get => base.HasSelectedDevice; set => base.HasSelectedDevice = value; }

    /// <inheritdoc cref="Interfaces.IDeviceBaseViewModelCommands.GetDeviceAsync"/>
    async Task Interfaces.IDeviceBaseViewModelCommands.GetDeviceAsync() => await base.GetDeviceAsync();

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, Exception ex) => base.LogException(logger, methodName, ex);

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, object, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, Exception ex) => base.LogException(logger, methodName, content, ex);

    /// <inheritdoc cref="Interfaces.IBaseViewModelCommands.LogException(ILogger, string, object, bool, Exception)"/>
    void Interfaces.IBaseViewModelCommands.LogException(ILogger logger, string methodName, object content, bool isMessage, Exception ex) => base.LogException(logger, methodName, content, isMessage, ex);
} /* End Class - InspectionViewModelCommands */
