using Microsoft.Extensions.Logging;

namespace Connect.ViewModels
{
    /// <summary>
    /// Logout screen view model. It adds only an Init log entry to the base behaviour.
    /// </summary>
    public class LogoutViewModel : ViewModelBase
    {
        #region Constructor

        public LogoutViewModel(ILogger<LogoutViewModel> logger) : base(logger)
        {
        }

        #endregion

        #region Startup

        /// <summary>
        /// Show a log entry.
        /// </summary>
        /// <param name="setObjects">True to allocate objects, false otherwise.</param>
        public override void Init(bool setObjects)
        {
            LogInformation("ⓜ{CurrentMethod}ⓜ₁⁰{Param0}⁰", nameof(Init), setObjects);
            base.Init(setObjects);
        }

        #endregion
    }
}
