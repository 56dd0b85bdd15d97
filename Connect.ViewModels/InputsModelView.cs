/*
 * Presents a selected device's inputs and outputs as one InputOutputList.
 * GetInitialInputsOutputsAsync reuses the list cached on the device, or creates one and caches it,
 * so the view has something to bind to before any query. GetInputsOutputsAsync then refreshes each
 * InputType entry from the repository using the device's point engine IO points.
 * ToggleInputOutputAsync asks the repository to toggle one point. Init subscribes to the
 * repository's StatusUpdateAsync event when setObjects is true and unsubscribes when it is false.
 */
using Connect.Models.Entities;
using Connect.Models.EventHandlers;
using Connect.Models.Enums;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;

namespace Connect.ViewModels
{
    public class InputsModelView : ViewModelDeviceBase
    {
        private ILogger<InputsModelView> _logger;
        private InputOutputList _inputs;

        public InputsModelView(ILogger<InputsModelView> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo)
        {
            _logger = logger;
            _inputs = new InputOutputList();
        }
        public InputOutputList Inputs
        {
            get => _inputs;
            set
            {
                _inputs = value;
                RaisePropertyChanged("Inputs");
            }
        }

        #region Init

        public override void Init(bool setObjects)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", new object[2]
            {
                "Init",
                setObjects
            });
            base.Init(setObjects);
            if (setObjects)
            {
                DeviceRepo.StatusUpdateAsync += new StatusTextEventHandler(Repo_StatusText);
            }
            else
            {
                // After disposal the unsubscribe is skipped.
                if (_disposed)
                {
                    return;
                }
                // Removing a newly built delegate works because delegate equality compares the
                // target method and instance.
                DeviceRepo.StatusUpdateAsync -= new StatusTextEventHandler(Repo_StatusText);
            }
        }

        #endregion

        #region Async

        /// <summary>
        /// Runs synchronously. The created list is stored on the device, so later calls reuse the
        /// same list.
        /// </summary>
        public void GetInitialInputsOutputsAsync()
        {
            string currentMethod = "GetInitialInputsOutputsAsync";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", new object[1]
            {
                currentMethod
            });
            if (HasSelectedDevice && SelectedDevice.InputsOutputs != null)
            {
                Inputs = SelectedDevice.InputsOutputs;
            }
            else
            {
                Inputs = new InputOutputList();
                if (HasSelectedDevice)
                {
                    SelectedDevice.InputsOutputs = Inputs;
                }
            }
        }

        public async Task GetInputsOutputsAsync()
        {
            string currentMethod = "GetInputsOutputsAsync";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", new object[1]
            {
                currentMethod
            });
            try
            {
                if (!HasSelectedDevice)
                {
                    return;
                }
                var pointValues = SelectedDevice.PointEngine.IOPoints;
                var inputsOutputs = await DeviceRepo.GetInputsOutputsAsync(pointValues);
                // The update expects both Inputs and the repository result to supply an entry for
                // every InputType value.
                foreach (InputType inputType in Enum.GetValues<InputType>())
                {
                    // Values are copied into the existing entries rather than replacing Inputs, so
                    // bindings keep the same objects.
                    Inputs[inputType].SetValues(inputsOutputs[inputType]);
                }
                SelectedDevice.InputsOutputs = Inputs;
            }
            catch (Exception x)
            {
                LogException(_logger, currentMethod, SelectedDevice, x);
                SelectedDevice.AddError(x, "GetInputsOutputsAsync");
            }
        }

        public async Task ToggleInputOutputAsync(string inputId)
        {
            string currentMethod = "ToggleInputOutputAsync";
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", new object[2]
            {
                currentMethod,
                inputId
            });
            try
            {
                // An id that is not an InputType throws and is then logged and added to the device
                // errors by the catch below. Enum.TryParse also accepts numeric strings such as
                // "0".
                if (!Enum.TryParse<InputType>(inputId, out var inputType))
                {
                    throw new ArgumentException("Invalid point ID: " + inputId);
                }
                // Does nothing when no device is selected or while its connection state is
                // Connection.Undetermined.
                if (!HasSelectedDevice || SelectedDevice.ConnectedToGARBENIA is Connection.Undetermined)
                {
                    return;
                }
                // First throws if no point has this Id; the catch below handles that case.
                InputOutput inputOutput = SelectedDevice.InputsOutputs.IOPoints.First((InputOutput i) => i.Id == inputType);
                await DeviceRepo.TogglePointAsync(inputOutput);
                SelectedDevice.InputsOutputs = Inputs;
            }
            catch (Exception x)
            {
                LogException(_logger, currentMethod, SelectedDevice, x);
                SelectedDevice.AddError(x, "ToggleInputOutputAsync");
            }
        }

        #endregion
    }
}
