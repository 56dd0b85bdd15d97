/*
 * Loads the inspection page's XAML, then routes message-list selection changes to a handler.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Connect.Models.Entities;

namespace ZensaVex.Views
{
    public partial class InspectionView : ContentPage
    {
        public InspectionView()
        {
            InitializeComponent();
            // Wired after InitializeComponent, which creates MessagesListBox.
            MessagesListBox.SelectionChanged += MessagesListBox_SelectedCellsChanged;
        }
    }
}
