/*
 * Builds the inspection page from its XAML layout and binds it to the supplied view model.
 */
using Connect.ViewModels;
using Microsoft.Extensions.Logging;

namespace ZensaVex.Views;

public partial class InspectionView : ContentPage
{
    public InspectionView(InspectionViewModel viewModel, ILogger<InspectionView> logger)
    {
        InitializeComponent();
        // Bindings declared in the XAML resolve against this view model once it is set here.
        BindingContext = viewModel;
    }
}
