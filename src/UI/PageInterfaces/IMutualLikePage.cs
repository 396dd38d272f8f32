/*
 * The page whose list MutualLikePageController fills with ProfileListItems.
 */
namespace Raltetor.Src.UI.PageInterfaces
{
    public interface IMutualLikePage
    {
        VerticalStackLayout mutualLikeViewList { get; }
        INavigation navigation { get; }
    }
}
