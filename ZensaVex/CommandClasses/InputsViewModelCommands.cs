/*
 * Adds the commands an inputs and outputs page binds to on top of InputsModelView. Init creates a
 * Back command and a toggle command that takes a parameter. The toggle passes the command
 * parameter to the base ToggleInputOutputAsync only when it is a string. Status messages from the
 * base class are logged and shown through StatusText.
 */
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using System.Windows.Input;

namespace ZensaVex.CommandClasses
{
    public sealed class InputsViewModelCommands :
        InputsModelView,
        Interfaces.IInputsViewModelCommands,
        Interfaces.IDeviceBaseViewModelCommands,
        Interfaces.IBaseViewModelCommands
    {
        /// <summary>
        /// Constructor. Do not create a public parameterless constructor on an implementor of the base class.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="repo"></param>
        public InputsViewModelCommands(
            Microsoft.Extensions.Logging.ILogger<InputsViewModelCommands> logger,
            IDeviceRepository repo) : base(logger, repo)
        {
        }

        public ICommand? BackCommand { get; set; }

        public ICommand? TogglePointCommand { get; set; }

        /// <summary>
        /// The command properties stay null until Init runs with setObjects true. ??= keeps
        /// commands already created when Init is called again.
        /// </summary>
        public override void Init(bool setObjects)
        {
            base.Init(setObjects);

            if (setObjects)
            {
                BackCommand ??= new Command(async () => await GoBack());
                // Command<object> passes the binding's CommandParameter through to TogglePoint
                // unchanged.
                TogglePointCommand ??= new Command<object>(async (object parameter) => await TogglePoint(parameter));
            }
        }

        /// <summary>
        /// Toggles a checkbox for an input or output. 
        /// </summary>
        /// <param name="parameter">object to take from a checkbox to parsed as a string.</param>
        /// <returns></returns>
        public async Task TogglePoint(object parameter)
        {
            // A parameter that is not a string, including null, is ignored without error, so a
            // binding that passes another type does nothing.
            if (parameter is string value)
                await ToggleInputOutputAsync(value);
        }

        #region Base Class Method Override

        /// <summary>
        /// A null or empty message clears StatusText without a log entry. StatusText is set before
        /// Task.Yield, so the new status is visible as soon as the method is called.
        /// </summary>
        protected override async Task UpdateStatusAsync(string message)
        {
            if (!string.IsNullOrEmpty(message))
                LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(UpdateStatusAsync), message);
            StatusText = message;
            await Task.Yield();
        }

        #endregion

        #region Explicit Interface Implementation - for Command binding in XAML

        Task Interfaces.IInputsViewModelCommands.GetInputsOutputsAsync() => base.GetInputsOutputsAsync();
        /// <summary>
        /// This member is exposed as void, so callers through the interface cannot await it.
        /// </summary>
        void Interfaces.IInputsViewModelCommands.GetInitialInputsOutputsAsync() => base.GetInitialInputsOutputsAsync();
        Task Interfaces.IInputsViewModelCommands.ToggleInputOutputAsync(string param) => base.ToggleInputOutputAsync(param);

        /// <summary>
        /// These members only forward to the base class, so the interfaces can be used without
        /// adding them to the class's public surface.
        /// </summary>
        Connect.Models.Entities.Device? Interfaces.IDeviceBaseViewModelCommands.SelectedDevice { get => base.SelectedDevice; set => base.SelectedDevice = value; }
        bool Interfaces.IDeviceBaseViewModelCommands.HasSelectedDevice { get => base.HasSelectedDevice; set => base.HasSelectedDevice = value; }
        Task Interfaces.IDeviceBaseViewModelCommands.GetDeviceAsync() => base.GetDeviceAsync();

        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, Exception ex) => base.LogException(logger, methodName, ex);
        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, object content, Exception ex) => base.LogException(logger, methodName, content, ex);
        void Interfaces.IBaseViewModelCommands.LogException(Microsoft.Extensions.Logging.ILogger logger, string methodName, object content, bool isMessage, Exception ex) => base.LogException(logger, methodName, content, isMessage, ex);

        #endregion
    }
}
