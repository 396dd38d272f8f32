/*
 * Code-behind for a content view that just loads its XAML layout.
 */
namespace Raltetor.CustomControls;

public partial class AppLogoWithText : ContentView
{
	public AppLogoWithText()
	{
		InitializeComponent();
	}
}
