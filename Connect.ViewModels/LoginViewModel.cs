/*
 * Backs the login screen by keeping the user's login data and language choice and passing loading,
 * saving and sign-in to the injected login data repository. Calling Init(true) with LoadLanguages
 * set fills LanguageList. Setting SelectedLanguageName switches the culture and re-announces the
 * localized labels. LoginAsync signs in, saves the entered data, and only then applies the role
 * checks. Every exit from LoginAsync that comes after UpdateInProgress is set to true sets it back
 * to false, so the login data shows work in progress only while the call runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Connect.Library;
using Connect.Models.Entities;
using Connect.Models.Enums;
using Connect.Repositories.Interfaces;

namespace Connect.ViewModels
{
    public class LoginViewModel : ViewModelBase
    {
        #region Members

        /// <summary>
        /// Kept here as well as in the base class because LogException takes the logger as an
        /// argument.
        /// </summary>
        private readonly ILogger<LoginViewModel> _logger;
        private readonly ILoginDataRepository _loginDataRepo;
        private LoginData _loginData;
        /// <summary>
        /// null! only silences the nullable warning. The field really is null until the setter
        /// first runs, which is why SetSelectedLanguage returns early on null or empty.
        /// </summary>
        private string _selectedLanguageName = null!;
        private ObservableCollection<string> _languageList = new ObservableCollection<string>();

        #endregion

        public LoginViewModel(ILogger<LoginViewModel> logger, ILoginDataRepository loginDataRepo) : base(logger)
        {
            _logger = logger;
            _loginDataRepo = loginDataRepo;
            // Starting with an object means UserLoginData is never null before GetAsync has loaded
            // the stored data.
            _loginData = new LoginData(true);
        }

        #region Properties

        /// <summary>
        /// Stores the username/password/server url/check for cloud hosted.
        /// </summary>
        public LoginData UserLoginData
        {
            get { return _loginData; }
            set
            {
                // GetAsync assigns through this setter, so the view is told about the whole new
                // object and not about single fields.
                _loginData = value;
                RaisePropertyChanged(nameof(UserLoginData));
            }
        }

        /// <summary>
        /// Current list of supported languages.
        /// </summary>
        public ObservableCollection<string> LanguageList
        {
            get { return _languageList; }
            set
            {
                _languageList = value;
                RaisePropertyChanged(nameof(LanguageList));
            }
        }

        /// <summary>
        /// The "current" language.
        /// </summary>
        public string SelectedLanguageName
        {
            get
            {
                return _selectedLanguageName;
            }

            set
            {
                _selectedLanguageName = value;
                // The culture is switched and the labels are re-announced before
                // SelectedLanguageName is raised. Listeners to the selection therefore already see
                // the new language.
                SetSelectedLanguage();
                RaisePropertyChanged(nameof(SelectedLanguageName));
            }
        }

        /// <summary>
        /// We have to add a note that we use machine translation if we're NOT using English.
        /// </summary>
        public bool MachineTranslated
        {
            get
            {
                // This is a substring test on the culture name. For example, "en-US" gives false
                // (no machine-translation note) and "de-DE" gives true.
                return !CultureInfo.CurrentUICulture.Name.Contains("en", StringComparison.OrdinalIgnoreCase);
            }
        }

        // For debugging hidden Bypass Login button
        public string ButtonBypassLogin
        {
            get
            {
                return "🇩\u200C🇪\u200C🇧\u200C🇺\u200C🇬\u200C -[" + DisplayStrings.BypassLogin + "]- 🇩\u200C🇪\u200C🇧\u200C🇺\u200C🇬\u200C";
            }
        }

        /// <summary>
        /// Login button value.
        /// </summary>
        public string ButtonLogin
        {
            get
            {
                // These labels are read fresh from DisplayStrings on every get. After a language
                // change they update only because SetSelectedLanguage raises a change for each of
                // them.
                return DisplayStrings.Login;
            }
        }

        public string ButtonViewLogs
        {
            get
            {
                return DisplayStrings.ViewLogs;
            }
        }

        public string LabelCloudHosted
        {
            get
            {
                return DisplayStrings.CloudHosted;
            }
        }

        public string LabelCloudHostedOverride
        {
            get
            {
                return DisplayStrings.OverrideCloudURL;
            }
        }

        public string LabelLanguage
        {
            get
            {
                // The colon comes from DisplayStrings too, so the separator follows the chosen
                // language.
                return DisplayStrings.Language + DisplayStrings.Colon;
            }
        }

        public string LabelMachineTranslated
        {
            get
            {
                return DisplayStrings.MachineTranslated;
            }
        }

        public string LabelPassword
        {
            get
            {
                return DisplayStrings.Password + DisplayStrings.Colon;
            }
        }

        public string LabelURL
        {
            get
            {
                return DisplayStrings.URLToGARBENIA + DisplayStrings.Colon;
            }
        }

        public string LabelUsername
        {
            get
            {
                return DisplayStrings.Username + DisplayStrings.Colon;
            }
        }

        public string LabelVersion
        {
            get
            {
                return Global.GetLocalizedVersion();
            }
        }

        public string AppNameAndVersion
        {
            get
            {
                return Global.GetLocalizedNameAndVersion();
            }
        }

        public string Copyright
        {
            get
            {
                return Global.GetLocalizedCopyright();
            }
        }

        public string BuildDate
        {
            get
            {
                return Global.GetLocalizedBuildDate();
            }
        }

        /// <summary>
        /// This must be set to true before Init(true) is called, or LanguageList stays as it is. It
        /// defaults to false.
        /// </summary>
        public bool LoadLanguages { get; set; } = false;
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

            if (setObjects)
            {
                if (LoadLanguages)
                {
                    // The list is cleared before it is filled, so calling Init(true) again
                    // replaces the entries and does not duplicate them.
                    _languageList.Clear();
                    _languageList.AddRange(DisplayStrings.GetSupportedLanguages());
                }
            }

            // The repository is initialised for both true and false, after the base class and
            // after any language loading.
            _loginDataRepo.Init(setObjects);
        }

        #endregion

        #region Login

        /// <summary>
        /// Get the user's login data.
        /// </summary>
        /// <returns>User's login data.</returns>
        public async Task<LoginData> GetAsync()
        {
            const string currentMethod = nameof(GetAsync);
            try
            {
                // If the repository throws, the previous UserLoginData is kept and returned. The
                // caller cannot tell a failed load from a successful one by the return value
                // alone.
                UserLoginData = await _loginDataRepo.GetAsync();
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, ex);
            }

            return UserLoginData;
        }

        /// <summary>
        /// Save the user's login data.
        /// </summary>
        /// <returns>If the login data was saved.</returns>
        public async Task<bool> SaveAsync()
        {
            const string currentMethod = nameof(SaveAsync);
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
            try
            {
                // This saves the _loginData field, which is the same object that UserLoginData
                // exposes. Any exception is logged and turned into false.
                return await _loginDataRepo.SaveAsync(_loginData);
            }
            catch (Exception ex)
            {
                LogException(_logger, currentMethod, ex);
                return false;
            }
        }

        /// <summary>
        /// Login to the Repository API.
        /// </summary>
        /// <param name="bypass">Silently log the user in- mostly for development.</param>
        /// <returns>If the login succeeded and the user is a CSR or Integrator, and a human-readable reason why the login failed.</returns>
        public virtual async Task<(bool success, string errorMessage)> LoginAsync(bool bypass)
        {
            const string currentMethod = nameof(LoginAsync);
            LogInformation("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

            // A fresh contract is created so the bypass path has an object to fill in by hand.
            var token = new Models.REST.Response.GarbeniaLoginContract();
            try
            {
                if (UserLoginData.IsEmpty)
                {
                    // Empty login data fails with an empty message and returns before
                    // UpdateInProgress is set, so there is no flag to reset here.
                    return (false, string.Empty);
                }

                UserLoginData.UpdateInProgress = true;
                if (!bypass)
                {
                    // Only the non-bypass path contacts the repository. The bypass path fills
                    // IsIntegrator and the Role string itself instead.
                    token = await _loginDataRepo.LoginAsync(UserLoginData);
                }
                else
                {
                    // No integrator verification required if bypassing login (who cares if someone is super silly in Integrator Mode?).
                    token.IsIntegrator = true;
                    token.Role = Role.CSR.ToString();
                }
                // Saving happens before any result check, so the entered data is kept even when
                // the login then fails. The result of the save is ignored.
                await SaveAsync();

                // If there's an error, bail, and the UserLoginData has been saved.
                if (!string.IsNullOrEmpty(token.Error))
                {
                    UserLoginData.UpdateInProgress = false;                    
                    // The message is the localized error heading, a colon, two line breaks, then
                    // the error text from the response.
                    return (false, DisplayStrings.ErrorLoggingGarbenia + DisplayStrings.Colon + Environment.NewLine + Environment.NewLine + token.Error);
                }

                // If the user isn't a valid GARBENIA role, tell them and bail.
                if (!(new[] { Role.CSR, Role.Supervisor, Role.Integrator}.Contains(token.OCRole)))
                {
                    // Only CSR, Supervisor and Integrator, as parsed into OCRole, get past this
                    // check. Any other role fails here.
                    UserLoginData.UpdateInProgress = false;

                    // The raw Role string is inserted in quotes. Any literal backslash-n sequences
                    // in the localized template become two line breaks.
                    string reason = string.Format(DisplayStrings.LoginFailed_BadRole, "\"" + token.Role + "\"").Replace("\\n", Environment.NewLine + Environment.NewLine);
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, reason);

                    // The parsed OCRole is logged next to the raw Role in the warning, so a
                    // mismatch between the two can be seen in the logs.
                    LogInformation(
                        "ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼",
                        currentMethod,
                        "DEBUG: Role parses as " + token.OCRole.ToString()
                    );

                    return (false, reason);
                }

                // If the site is cloud hosted, but the the user doesn't come back as an integrator (or is supervisor), tell the user and bail.
                // Is the user an integrator?
                if (UserLoginData.IsCloudHosted && !token.IsIntegrator && token.OCRole != Role.Supervisor)
                {
                    // On a cloud-hosted site the user must be an integrator or a Supervisor. For
                    // example, a CSR with IsIntegrator false fails here when IsCloudHosted is
                    // true, but passes when it is false.
                    UserLoginData.UpdateInProgress = false;

                    string reason = DisplayStrings.LoginFailed_NotAnIntegrator;
                    LogWarning("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", currentMethod, reason);

                    return (false, reason);
                }

                UserLoginData.UpdateInProgress = false;
                return (true, string.Empty);
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by the repository or by SaveAsync, resets
                // the flag and returns the exception's own message unchanged.
                UserLoginData.UpdateInProgress = false;
                LogException(_logger, currentMethod, ex);
                return (false, ex.Message);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Sets the current language
        /// </summary>
        private void SetSelectedLanguage()
        {
            const string currentMethod = nameof(SetSelectedLanguage);
            try
            {
                // A null or empty name leaves the culture and the labels untouched.
                if (string.IsNullOrEmpty(_selectedLanguageName))
                {
                    return;
                }

                // Native language names are mapped to culture codes. Any name not listed here
                // falls back to "en".
                switch (_selectedLanguageName)
                {
                    case "العربية":
                        Global.SetCultureInfo("ar");
                        break;
                    case "简体中文":
                        Global.SetCultureInfo("zh-Hans");
                        break;
                    case "Dansk":
                        Global.SetCultureInfo("da");
                        break;
                    case "English":
                        Global.SetCultureInfo("en");
                        break;
                    case "Suomi":
                        Global.SetCultureInfo("fi");
                        break;
                    case "Français":
                        Global.SetCultureInfo("fr");
                        break;
                    case "Deutsch":
                        Global.SetCultureInfo("de");
                        break;
                    case "Ελληνικά":
                        Global.SetCultureInfo("el");
                        break;
                    case "हिन्दी":
                        Global.SetCultureInfo("hi");
                        break;
                    case "Italiano":
                        Global.SetCultureInfo("it");
                        break;
                    case "日本語":
                        Global.SetCultureInfo("ja");
                        break;
                    case "한국어":
                        Global.SetCultureInfo("ko");
                        break;
                    case "Norsk":
                        Global.SetCultureInfo("no");
                        break;
                    case "Polski":
                        Global.SetCultureInfo("pl");
                        break;
                    case "Português":
                        Global.SetCultureInfo("pt");
                        break;
                    case "Русский":
                        Global.SetCultureInfo("ru");
                        break;
                    case "Español":
                        Global.SetCultureInfo("es");
                        break;
                    case "Svenska":
                        Global.SetCultureInfo("sv");
                        break;
                    case "Türkçe":
                        Global.SetCultureInfo("tr");
                        break;
                    case "Українська":
                        Global.SetCultureInfo("uk");
                        break;
                    default:
                        Global.SetCultureInfo("en");
                        break;
                }

                // The labels are re-raised only after the culture switch, so bindings read the
                // getters again in the new language. MachineTranslated is included because it
                // reads CurrentUICulture.
                RaisePropertyChanged(nameof(ButtonBypassLogin));
                RaisePropertyChanged(nameof(ButtonLogin));
                RaisePropertyChanged(nameof(ButtonViewLogs));
                RaisePropertyChanged(nameof(LabelCloudHosted));
                RaisePropertyChanged(nameof(LabelCloudHostedOverride));
                RaisePropertyChanged(nameof(LabelLanguage));
                RaisePropertyChanged(nameof(LabelMachineTranslated));
                RaisePropertyChanged(nameof(LabelPassword));
                RaisePropertyChanged(nameof(LabelURL));
                RaisePropertyChanged(nameof(LabelUsername));
                RaisePropertyChanged(nameof(LabelVersion));
                RaisePropertyChanged(nameof(MachineTranslated));
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the SelectedLanguageName setter does not
                // throw; it still raises its own change notification.
                LogException(_logger, currentMethod, ex);
            }
        }

        #endregion
    }
}
