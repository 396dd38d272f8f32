/*
 * Builds the page, then hands itself through its interface to a controller that fills the
 * mutual-like list.
 */
using Raltetor.Src.UI.PageController;
namespace Raltetor;

public partial class MutualLikePage : ContentPage , Raltetor.Src.UI.PageInterfaces.IMutualLikePage
{
   public MutualLikePage()
	{
		InitializeComponent();
        // Runs after InitializeComponent, so MutualLikeListView already exists when the list is
        // filled.
        var controller = new MutualLikePageController(this);
		controller.FillMutualLikeList();

    }

    public VerticalStackLayout mutualLikeViewList
    {
        get { return MutualLikeListView; }
    }
    public INavigation navigation
    {
        get { return this.Navigation; }
    }
}
