/*
 * Code-behind for a Grid component that only loads its XAML layout.
 */
namespace ZensaVex.Views;

public partial class ConnectionView : Grid
{
    public ConnectionView()
    {
        InitializeComponent();
    }
}
