namespace ZensaVex.Views
{
  using System;
  using Connect.ViewModels;
  using CommandClasses.Interfaces;
  using CommandClasses;
  using ViewsPartial;

  using Microsoft.Extensions.Logging;

  /// <summary>
  ///   Interaction logic for LoginView.xaml
  /// </summary>
  public partial class LoginView
  {
    private readonly ILoginViewModelCommands ViewModel;
    private readonly PageHelper _helper;
    private int _tapCount;
    private DateTime _lastTapTime = DateTime.MinValue;

    /// <summary>
    ///   Initializes a new instance of the <see cref="LoginView" /> class.
    /// </summary>
    /// <param name="viewModel">The view model.</param>
    /// <param name="logger">The logger.</param>
    public LoginView(ILoginViewModelCommands viewModel, ILogger<LoginView> logger)
      {
      InitializeComponent();

     _helper = new PageHelper(logger);

      ViewModel = viewModel;
      _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀🅼{Message}🅼", nameof(LoginView), "Loaded");
    }

    /// <summary>
    /// Initializes the view model and loads its data when the page appears.
    /// </summary>
    protected override async void OnAppearing()
    {
      var method = nameof(OnAppearing);
      _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", method);
      try
      {
        base.OnAppearing();
        await System.Threading.Tasks.Task.Yield();
        // Set before Init(true) and GetAsync so the flag is in place when they run.
        this.ViewModel.LoadLanguages = true; // the language picker's list
        this.ViewModel.Init(true);
        this.BindingContext = this.ViewModel;
        await this.ViewModel.GetAsync();
      }
      catch (Exception exception)
      {
        _helper.LogException(method, exception);
      }
    }

    /// <summary>
    /// Deinitializes the view model when the page disappears.
    /// </summary>
    protected override async void OnDisappearing()
    {
      var method = nameof(OnDisappearing);
      _helper.LogDebug("ⓜ{CurrentMethod}ⓜ₀", method);
      base.OnDisappearing();
      await System.Threading.Tasks.Task.Yield();
      this.ViewModel.Init(false);
    }

    void OnPasswordEntryCompleted(object? sender, EventArgs e)
    {
      // Does nothing until OnAppearing has set the BindingContext, or when the context is not the
      // concrete LoginViewModelCommands.
      if (this.BindingContext is not LoginViewModelCommands cmd)
      {
        return;
      }

      if (cmd.LoginCommand is not { } command)
      {
        return;
      }

      // Checked first so that pressing Enter in the password field cannot run the login while the
      // command reports it cannot execute.
      if (!command.CanExecute(null))
      {
        return;
      }

      command.Execute(null);
    }

    /// <summary>
/// OnToggleTapped the on toggle tapped.
/// </summary>
/// <param name="sender">The sender.</param>
/// <param name="e">The Microsoft.Maui.Controls.TappedEventArgs to process.</param>
private async void OnToggleTapped(object? sender, Microsoft.Maui.Controls.TappedEventArgs e)
{
  await this.ViewModel.HidePasswordAsync();
}
    /// <summary>
/// OnLogoTapped the on logo tapped.
/// </summary>
/// <param name="sender">The sender.</param>
/// <param name="e">The Microsoft.Maui.Controls.TappedEventArgs to process.</param>
private async void OnLogoTapped(object? sender, Microsoft.Maui.Controls.TappedEventArgs e)
{

  // Dev mode toggles on the third tap in a row when each tap comes less than 1000 ms after the one
  // before. For example, taps at 0, 700 and 1500 ms count 1, 2 and 3. A slower tap restarts the
  // count at 1. The very first tap always does, since _lastTapTime starts at DateTime.MinValue.
  var now = DateTime.Now;
  if ((now - _lastTapTime).TotalMilliseconds < 1000)
  {
    _tapCount++;
    if (_tapCount == 3)
    {
        await this.ViewModel.ToggleDevModeAsync();
      // The count resets after a toggle, so the next fast tap counts 1 and three more fast taps
      // are needed to toggle back.
      _tapCount = 0;
    }
  }
  else
  {
    _tapCount = 1;
  }
  _lastTapTime = now;
}
  }
}
