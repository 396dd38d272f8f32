/*
 * The login form as its controller reads it, plus navigation.
 */
namespace Raltetor.ViewInterfaces
{
    public interface ILoginPage
    {
        string AccountName_Textbox { get; set; }
        string AccountPassword_Textbox { get; set; }
        INavigation navigation { get; }
    }
}
