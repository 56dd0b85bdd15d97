using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

/// <summary>
/// Code-behind for the Splash view.
/// </summary>
public partial class SplashView : ContentPage
{
    #region Fields

    /// <summary>
    /// Set once in the constructor, so it is non-null for every lifecycle callback.
    /// </summary>
    private readonly PageHelper _helper;

    #endregion Fields

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="SplashView"/> class.
    /// </summary>
    /// <param name="logger">The logger.</param>
    public SplashView(
        ILogger<SplashView> logger
    )
    {
        InitializeComponent();
        _helper = new PageHelper(logger);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(SplashView), "Loaded");
    }
    #endregion Constructors

    #region Methods

    /// <summary>
    /// Called when [appearing].
    /// </summary>
    protected override async void OnAppearing()
    {
        var currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        // OnAppearing is async void, so an exception escaping it cannot be observed by the caller
        // and would surface on the UI context; all failures are logged here instead. The "//"
        // route is absolute, replacing the Shell stack so Back cannot return to the splash.
        try
        {
            base.OnAppearing();

            // Show splash screen for 2 seconds
            await Task.Delay(2000);

            // Navigate to login view
            await Shell.Current.GoToAsync("//LoginView");
        }
        catch (Exception ex)
        {
            _helper.LogException(currentMethod, ex);
        }
    }

    /// <summary>
    /// Called when [disappearing].
    /// </summary>
    protected override async void OnDisappearing()
    {
        var currentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        base.OnDisappearing();
        await Task.Yield();
    }
    #endregion Methods
}
