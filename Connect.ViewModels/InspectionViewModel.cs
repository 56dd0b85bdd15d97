/*
 * Flattens the selected device's details into nine observable collections for an inspection view.
 * GetData takes the repository's current SelectedDevice and appends lists built by the device and
 * by its status, hosted-config and network objects, raising one notification per collection.
 * Init(false) clears all nine. GetData appends rather than replaces, so Init(false) has to run
 * between loads or entries repeat. GetData does not fill PointEngine or InputsOutputs.
 */
using Connect.Library;
using Connect.Models.Entities;
using Connect.Repositories.Interfaces;
using Microsoft.Extensions.Logging;
using System.Collections.ObjectModel;

namespace Connect.ViewModels
{
    public class InspectionViewModel : ViewModelDeviceBase
    {
        public InspectionViewModel(ILogger<InspectionViewModel> logger, IDeviceRepository deviceRepo) : base(logger, deviceRepo) { }

        #region Properties

        /// <summary>
        /// The collections are created once and changed in place by GetData and Init, so the
        /// property setters matter only when a whole collection is swapped out.
        /// </summary>
        private ObservableCollection<DeviceData> _deviceInfo = new ObservableCollection<DeviceData>();
        private ObservableCollection<LabelValue> _hostedConfigInfo = new ObservableCollection<LabelValue>();
        private ObservableCollection<LabelValue> _networkInfo = new ObservableCollection<LabelValue>();
        private ObservableCollection<LabelValue> _deviceStatus = new ObservableCollection<LabelValue>();
        private ObservableCollection<DeviceData> _restCallInfo = new ObservableCollection<DeviceData>();
        private ObservableCollection<DeviceData> _tcpCallInfo = new ObservableCollection<DeviceData>();
        private ObservableCollection<DeviceData> _errors = new ObservableCollection<DeviceData>();
        private ObservableCollection<DeviceData> _pointEngine = new ObservableCollection<DeviceData>();
        private ObservableCollection<DeviceData> _inputsOutputs = new ObservableCollection<DeviceData>();

        public ObservableCollection<DeviceData> DeviceInfo
        {
            get => _deviceInfo;
            set
            {
                _deviceInfo = value;
                RaisePropertyChanged("DeviceInfo");
            }
        }

        public ObservableCollection<LabelValue> HostedConfig
        {
            get => _hostedConfigInfo;
            set
            {
                _hostedConfigInfo = value;
                RaisePropertyChanged("HostedConfig");
            }
        }

        public ObservableCollection<LabelValue> NetworkInfo
        {
            get => _networkInfo;
            set
            {
                _networkInfo = value;
                RaisePropertyChanged("NetworkInfo");
            }
        }

        public ObservableCollection<LabelValue> DeviceStatus
        {
            get => _deviceStatus;
            set
            {
                _deviceStatus = value;
                RaisePropertyChanged("DeviceStatus");
            }
        }

        public ObservableCollection<DeviceData> RESTCalls
        {
            get => _restCallInfo;
            set
            {
                _restCallInfo = value;
                RaisePropertyChanged("RESTCalls");
            }
        }

        public ObservableCollection<DeviceData> TCPCalls
        {
            get => _tcpCallInfo;
            set
            {
                _tcpCallInfo = value;
                RaisePropertyChanged("TCPCalls");
            }
        }

        public ObservableCollection<DeviceData> Errors
        {
            get => _errors;
            set
            {
                _errors = value;
                RaisePropertyChanged("Errors");
            }
        }

        public ObservableCollection<DeviceData> PointEngine
        {
            get => _pointEngine;
            set
            {
                _pointEngine = value;
                RaisePropertyChanged("PointEngine");
            }
        }

        public ObservableCollection<DeviceData> InputsOutputs
        {
            get => _inputsOutputs;
            set
            {
                _inputsOutputs = value;
                RaisePropertyChanged("InputsOutputs");
            }
        }

        #endregion

        public override void Init(bool setObjects)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", new object[2]
            {
                "Init",
                setObjects
            });
            base.Init(setObjects);
            // Only the false path does work beyond base.Init, and it is skipped once _disposed is
            // set.
            if (!setObjects)
            {
                if (_disposed)
                {
                    return;
                }
                _deviceInfo.Clear();
                _deviceStatus.Clear();
                _errors.Clear();
                _hostedConfigInfo.Clear();
                _networkInfo.Clear();
                _restCallInfo.Clear();
                _tcpCallInfo.Clear();
                _pointEngine.Clear();
                _inputsOutputs.Clear();
            }
        }

        public void GetData()
        {
            var currentMethod = "GetData";
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", new object[1] { currentMethod });

            // Reads the selection from the repository rather than using whatever this view model
            // held before.
            SelectedDevice = DeviceRepo.SelectedDevice;
            _deviceInfo.AddRange(SelectedDevice.BuildInspectionList());
            // After each AddRange the property is announced again, so bindings re-read the whole
            // collection.
            RaisePropertyChanged("DeviceInfo");
            // The status list is built with the firmware version as an input, and the network list
            // below with the IsPlus flag.
            _deviceStatus.AddRange(SelectedDevice.DeviceStatus.BuildInspectionList(SelectedDevice.FirmwareVersion));
            RaisePropertyChanged("DeviceStatus");
            _hostedConfigInfo.AddRange(SelectedDevice.HostedConfig.BuildInspectionList());
            RaisePropertyChanged("HostedConfig");
            _networkInfo.AddRange(SelectedDevice.NetworkInfo.BuildInspectionList(SelectedDevice.IsPlus));
            RaisePropertyChanged("NetworkInfo");
            _restCallInfo.AddRange(SelectedDevice.BuildRESTList());
            RaisePropertyChanged("RESTCalls");
            _tcpCallInfo.AddRange(SelectedDevice.BuildTCPList());
            RaisePropertyChanged("TCPCalls");
            _errors.AddRange(SelectedDevice.BuildErrorList());
            RaisePropertyChanged("Errors");
        }
    }
}
