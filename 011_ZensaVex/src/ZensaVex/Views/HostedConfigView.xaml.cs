using ZensaVex.CommandClasses;
using ZensaVex.ViewsPartial;
using ZensaVex.Utilities;

namespace ZensaVex.Views;

#region Page

/// <summary>
/// A view for displaying and configuring the outbound connection settings for a device.
/// </summary>
public partial class HostedConfigView : ContentPage
{
    #region Var, Prop, Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="HostedConfigView"/> class.
    /// </summary>
    public HostedConfigView()
    {
        LogUtils.WriteLine("[APP]", "Request HostedConfigView");
        InitializeComponent();

        BindingContext = new HostedConfigViewModel(this);
    }
    #endregion

    #region UI Methods
    /// <summary>
    /// Validates that the entry contains only numeric characters.
    /// Used for port and retry interval validation.
    /// </summary>
    private void Entry_NumericOnly(object? sender, TextChangedEventArgs e)
    {
        string newText = e.NewTextValue ?? string.Empty;
        string filteredText = StringUtilities.GetNumericChars(newText);
        // Set the filtered text back to the entry if it contains invalid characters.
        if (filteredText != newText && sender is Entry element) element.Text = filteredText;
    }
    #endregion
}
#endregion
