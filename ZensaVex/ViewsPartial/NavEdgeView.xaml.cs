/*
 * A thin edge strip opens the Shell flyout when tapped. It widens from 8 to 16 while the pointer
 * is over it and shrinks back on exit unless the flyout is open. While the view is loaded, it
 * listens to the current Shell. After navigation, or when the flyout closes with the pointer away,
 * it cancels any running "edgeWidth" animation and resets the strip to 8.
 */
namespace ZensaVex.ViewsPartial;

using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

public partial class NavEdgeView : ContentView
{
    /// <summary>
    /// Set by the pointer handlers so that closing the flyout does not narrow the strip while the
    /// pointer still rests on it.
    /// </summary>
    private bool _isHovered;

    public NavEdgeView()
    {
        InitializeComponent();

        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    void OnLoaded(object sender, EventArgs e)
    {
        _isHovered = false;

        GRID_Edge.WidthRequest = 8;
        BORDER_Edge.WidthRequest = 8;

        // These subscriptions pair with the removals in OnUnloaded, so reloading the view does not
        // stack handlers on the same Shell.
        Shell.Current.PropertyChanged += OnShellPropertyChanged;
        Shell.Current.Navigated += OnShellNavigated;
    }

    void OnUnloaded(object sender, EventArgs e)
    {
        if (Shell.Current == null)
            return;
        
        Shell.Current.PropertyChanged -= OnShellPropertyChanged;
        Shell.Current.Navigated -= OnShellNavigated;
    }

    private void OnShellNavigated(object sender, ShellNavigatedEventArgs e)
    {
        _isHovered = false;

        BORDER_Edge.AbortAnimation("edgeWidth");
        GRID_Edge.WidthRequest = 8;
        BORDER_Edge.WidthRequest = 8;
    }

    void OnShellPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "FlyoutIsPresented")
        {
            if (!Shell.Current.FlyoutIsPresented && !_isHovered)
            {
                BORDER_Edge.AbortAnimation("edgeWidth");

                GRID_Edge.WidthRequest = 8;
                BORDER_Edge.WidthRequest = 8;
            }
        }
    }

    void OnEdgeTapped(object sender, TappedEventArgs e)
    {
        Shell.Current.FlyoutIsPresented = true;
    }

    void OnEdgePointerEntered(object sender, PointerEventArgs e)
    {
        _isHovered = true;

        // Starting from the current width lets an interrupted shrink, say at 11, grow smoothly
        // from 11 to 16.
        double currentWidth = BORDER_Edge.WidthRequest;

        BORDER_Edge.Animate("edgeWidth",
            new Animation(v =>
            {
                GRID_Edge.WidthRequest = v;
                BORDER_Edge.WidthRequest = v;
            }, currentWidth, 16),
            length: 150);
    }

    void OnEdgePointerExited(object sender, PointerEventArgs e)
    {
        _isHovered = false;

        // While the flyout is open the strip stays wide, and OnShellPropertyChanged narrows it
        // once the flyout closes.
        if (!Shell.Current.FlyoutIsPresented)
        {
            double currentWidth = BORDER_Edge.WidthRequest;

            BORDER_Edge.Animate("edgeWidth",
                new Animation(v =>
                {
                    GRID_Edge.WidthRequest = v;
                    BORDER_Edge.WidthRequest = v;
                }, currentWidth, 8),
                length: 150);
        }
    }


}
