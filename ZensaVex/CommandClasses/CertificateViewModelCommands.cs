using System.Windows.Input;
using Connect.Repositories.Interfaces;
using Connect.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.CommandClasses
{
    public sealed class CertificateViewModelCommands :
        CertificateViewModel,
        Interfaces.ICertificateViewModelCommands
    {
        public CertificateViewModelCommands(ILogger<CertificateViewModelCommands> logger, IDeviceRepository deviceRepo, IFirmwareRepository firmwareRepo)
            : base(logger, deviceRepo, firmwareRepo) { }

        /// <summary>
        /// Null until Init(true) runs, unless set from outside.
        /// </summary>
        public ICommand? BackCommand { get; set; }
        public ICommand? SendCommand { get; set; }

        public override void Init(bool setObjects)
        {
            base.Init(setObjects);
            if (setObjects)
            {
                // ??= keeps commands already assigned, so repeated Init(true) calls or commands
                // set from outside are never replaced.
                SendCommand ??= new Command(async () => await SendToDeviceAsync());
                BackCommand ??= new Command(async () => await GoBack());
            }
        }
    }
}
