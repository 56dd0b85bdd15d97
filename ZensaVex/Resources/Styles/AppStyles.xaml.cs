/*
 * Builds a MAUI resource dictionary whose entries come from its paired XAML markup.
 */
using Microsoft.Maui.Controls;

namespace ZensaVex.Resources.Styles;

public partial class AppStyles : ResourceDictionary
{
	public AppStyles()
	{
		// Loads the XAML-defined entries; without this call the dictionary has none.
		InitializeComponent();
	}
}
