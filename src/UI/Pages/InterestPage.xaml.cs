/*
 * Code-behind for a XAML ContentPage; the constructor builds the page's controls from its markup.
 */
using Raltetor.CustomControls;

namespace Raltetor.Src.UI.Pages;

public partial class InterestPage : ContentPage
{
	public InterestPage()
	{
		InitializeComponent();
    }

    private void AddInterestButton_Clicked(object sender, EventArgs e)
    {

    }
}
