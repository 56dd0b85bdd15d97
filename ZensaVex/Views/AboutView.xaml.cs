/*
 * Binds the shared login view-model to the page when it appears, calling Init(true) with
 * LoadLanguages off, and calls Init(false) when it disappears. Three logo taps, each under a
 * second after the last, toggle developer mode. A separate tap opens the privacy policy through
 * the system launcher.
 */
using Connect.Library;
using ZensaVex.CommandClasses.Interfaces;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

public partial class AboutView : ContentPage
{
	private readonly ILoginViewModelCommands ViewModel;
	private readonly PageHelper _helper;
	private int _tapCount;
	private DateTime _lastTapTime = DateTime.MinValue;

	public AboutView(ILoginViewModelCommands viewModel, ILogger<LoginView> logger)
	{
		InitializeComponent();

		_helper = new PageHelper(logger);

		this.ViewModel = viewModel;

		this._helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(AboutView), "Loaded");
	}

	protected override async void OnAppearing()
	{
		string currentMethod = nameof(OnAppearing);
		this._helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		try
		{
			base.OnAppearing();

			await Task.Yield();

			this.ViewModel.LoadLanguages = false;
			this.ViewModel.Init(true);

			base.BindingContext = ViewModel;
		}
		catch (Exception ex)
		{
			this._helper.LogException(currentMethod, ex);
		}
	}

	protected override async void OnDisappearing()
	{
		string currentMethod = nameof(OnDisappearing);
		this._helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", currentMethod);

		base.OnDisappearing();

		await Task.Yield();

		//cleanup
		this.ViewModel.Init(false);
	}

	private async void OnLogoTapped(object sender, TappedEventArgs e)
	{
		var now = DateTime.Now;
		// Example: taps at 0, 400 and 800 ms give counts 1, 2 and 3 and toggle dev mode. A gap of
		// 1000 ms or more restarts the count at 1.
		if ((now - _lastTapTime).TotalMilliseconds < 1000)
		{
			_tapCount++;
			if (_tapCount == 3)
			{
				await this.ViewModel.ToggleDevModeAsync();
				// Resetting after the toggle means the next toggle needs three more quick taps.
				_tapCount = 0;
			}
		}
		else
		{
			_tapCount = 1;
		}
		_lastTapTime = now;
	}

	private async void OnPrivacyPolicyTapped(object sender, TappedEventArgs e)
	{
		await Microsoft.Maui.ApplicationModel.Launcher.OpenAsync(new Uri("https://www.vendor.example/privacy-policy/"));
	}
}
