/*
 * Page that fills its XAML stack layout with matches when constructed, through a controller given
 * this page as IMatchPage.
 */
namespace Raltetor;

public partial class MatchPage : ContentPage, IMatchPage
{
    public MatchPage()
    {

        InitializeComponent();

        MatchPageController matchPageController = new MatchPageController(this);
        matchPageController.FillMatchList();
    }

    public VerticalStackLayout matchViewList => MatchListView;
    public INavigation navigation => Navigation;
}
