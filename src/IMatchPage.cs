/*
 * A match page as its controller sees it: list and navigation.
 */
namespace Raltetor
{
    public interface IMatchPage
    {
        VerticalStackLayout matchViewList { get; }
        INavigation navigation { get; }
    }
}
