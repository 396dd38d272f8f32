/*
 * Handles the login page. It reads the account name and password from the page, looks the person
 * up by name through an injected persistence provider, and checks the password against the stored
 * salted hash. On success it keeps the person in Global.account. Every failure shows an alert and
 * returns false. The remaining methods replace the main page with the shell or push the
 * registration page.
 */
using Raltetor.Profile;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;
using Raltetor.ViewInterfaces;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Raltetor.ViewController
{
    public class LoginPageController
    {
        ILoginPage page;

        private IPersistenceProvider<Person> personPersistence;

        private LoginPageController() { }

        public LoginPageController(ILoginPage page)
        {
            this.page = page;
            // Resolved from the current main page's handler services, so a page with an attached
            // handler must already be shown when this controller is built.
            personPersistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Person>>();
        }

        public async Task<bool> LoadUserProfile()
        {
            string user = page.AccountName_Textbox;
            string userPwd = page.AccountPassword_Textbox;

            if (string.IsNullOrEmpty(userPwd) || string.IsNullOrEmpty(user))
            {
                Alert.Display("Fehler", "Ein Login ist nicht mit einem leeren Accountnamen oder Passwort gültig!", "OK");
                return false;
            }

            // One message covers both an unknown name and a wrong password, so the alert never
            // reveals which of the two failed.
            string pwd_or_name_error = "Das angegebene Konto unter dem Benutzernamen '" + user + "' existiert nicht oder das Passwort ist falsch!";
            Person queriedPerson;

            try
            {
                // Only the first person returned for that name is used; a null query result flows
                // through the null-conditional to the not-found alert below.
                queriedPerson = (await personPersistence.GetByProperty("Name", user))?.ElementAt(0)!;
            }
            catch (Exception)
            {
                Alert.Display("Fehler", "Es gab einen kritischen Fehler mit der Datebank (Serverseitig).\n\nVersuche es später erneut.", "OK");
                return false;
            }

            if (queriedPerson == null)
            {
                Alert.Display("Fehler", pwd_or_name_error, "OK");
                return false;
            }

            HashedString hashedString = new HashedString(
                queriedPerson.Password,
                queriedPerson.Salt);

            // The stored hash and salt are wrapped again so that the typed password can be hashed
            // the same way and compared.
            if (hashedString.IsEqualTo(userPwd))
            {
                Global.account = queriedPerson;
                return true;
            }

            Alert.Display("Fehler", pwd_or_name_error, "OK");
            return false;
        }

        public void OpenProfileView()
        {
            // Swaps the whole main page instead of pushing it, so the login page does not stay on
            // a back stack.
            Application.Current.MainPage = new DefaultShell();
        }

        // page events def
        public void OpenRegisterPage()
        {
            page.navigation.PushAsync(new RegisterPage());
        }
    }
}
