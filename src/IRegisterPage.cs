/*
 * The registration form as its controller reads and fills it, plus navigation.
 */
namespace Raltetor
{
    public interface IRegisterPage
    {
        string AccountName_Textbox { get; set; }
        string AccountPassword_Textbox { get; set; }
        DateTime AccountBirthdate_InputField { get; set; }
        INavigation navigation { get; }
    }
}
