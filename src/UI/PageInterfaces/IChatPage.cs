/*
 * The chat page as its controller sees it: picture, draft, message list, navigation.
 */
namespace Raltetor.Src.UI.PageInterfaces
{
    public interface IChatPage
    {
        string profilePicUrl { set; }
        string Message { get; set; }
        VerticalStackLayout messageList { get; }
        INavigation navigation { get; }
    }
}
