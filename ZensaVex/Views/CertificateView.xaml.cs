/*
 * Binds a certificate view model to a Shell page, loading the selected device and its certificates
 * each time the page appears. On appearing, the page initialises the view model, subscribes to
 * Shell navigation, binds, loads the device and then the certificates, and selects the first
 * certificate. On disappearing, it unsubscribes and resets the view model. Any navigation seen
 * while subscribed clears the certificate selection.
 */
using Connect.Library;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

/// <summary>
/// <see cref="CertificateView.xaml"/> contains the View graphics.
/// </summary>
public partial class CertificateView : ContentPage
{
    //===============================================================
    // CONSTRUCTORS
    //===============================================================
    /// <summary>
    /// Creates a new instance of <see cref="Views.CertificateView"/> which contains the Certificate Page XAML structure.
    /// </summary>
    public CertificateView(ICertificateViewModelCommands viewModel, ILogger<CertificateView> logger)
    {
        InitializeComponent();

        _helper = new(logger);

        ViewModel = viewModel;
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(CertificateView), "Loaded");
    }

    //===============================================================
    // DECLARATIONS
    //===============================================================
    readonly PageHelper _helper;

    ICertificateViewModelCommands ViewModel { get; set; }

    //===============================================================
    // EVENT METHODS
    //===============================================================
    #region LifeCycle Methods
    /// <summary>
    /// Handles page appearing
    /// </summary>
    protected async override void OnAppearing()
    {
        string currentMethod = nameof(OnAppearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

        try
        {
            base.OnAppearing();
            // Yielding hands control back to the caller, so the rest of the setup runs as a later
            // continuation instead of inside the synchronous OnAppearing call.
            await Task.Yield();

            ViewModel.Init(true);
            // The matching removal in OnDisappearing keeps one handler per visit; without it,
            // handlers would stack on each return to the page.
            Shell.Current.Navigating += OnNavigating;

            BindingContext = ViewModel;

            await ViewModel.GetDeviceAsync();
            HEADER_DeviceVice.SetDevice(ViewModel.SelectedDevice);

            // Must be called AFTER binding context.
            await ViewModel.GetAsync();
            // Index 0 selects the first certificate loaded by GetAsync.
            PICKER_AvailableCertificates.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            // Because the method is async void, failures are logged here rather than propagating
            // to the caller.
            _helper.LogException(currentMethod, ex);
        }
    }

    /// <summary>
    /// Handles navigating away
    /// </summary>
    protected override void OnDisappearing()
    {
        string currentMethod = nameof(OnDisappearing);
        _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);
        base.OnDisappearing();
        Shell.Current.Navigating -= OnNavigating;

        // Clear the service: Do this last.
        ViewModel.Init(false);
    }
    #endregion

    /// <summary>
    /// Runs for every Shell navigation while subscribed and logs the target location.
    /// </summary>
    async void OnNavigating(object? sender, ShellNavigatingEventArgs args)
    {
        _helper.LogInformation("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(OnNavigating), args.Target.Location);
        await Task.FromResult(0);

        ViewModel.ClearSelectedCertificate();
        // An index of -1 leaves the picker with no selection, matching the cleared view model.
        PICKER_AvailableCertificates.SelectedIndex = -1;
    }
}
