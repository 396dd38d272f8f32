/*
 * Registers a new account from the values entered on a register page and, when that works,
 * replaces the app's main page with the profile shell. RegisterAccount reads name and password
 * from the page and rejects empty input or a name already stored. It then hashes the password into
 * a Person and saves it through the persistence provider taken from the MAUI service container.
 * The saved person goes into Global.account, which RegisterAccountAndOpenProfile checks to decide
 * whether to navigate.
 */
using Raltetor.Profile;
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;

namespace Raltetor.ViewController
{
    /// <summary>
    /// Defines a <see cref="RegisterPageController" />.
    /// </summary>
    public class RegisterPageController
    {
        /// <summary>
        /// Defines the page.
        /// </summary>
        private IRegisterPage page;

        /// <summary>
        /// Defines the personPersistence.
        /// </summary>
        private IPersistenceProvider<Person> personPersistence;

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterPageController"/> class.
        /// </summary>
        private RegisterPageController()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterPageController"/> class.
        /// </summary>
        /// <param name="page">The page<see cref="IRegisterPage"/>.</param>
        public RegisterPageController(IRegisterPage page)
        {
            this.page = page;
            // The provider is resolved through the current main page's handler services, so
            // construction requires that page and its handler to exist.
            this.personPersistence = Microsoft.Maui.Controls.Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Person>>();
        }

        /// <summary>
        /// The RegisterAccount.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task RegisterAccount()
        {
            var userName = this.page.AccountName_Textbox;
            var userPassword = this.page.AccountPassword_Textbox;

            if (String.IsNullOrEmpty(userName) || String.IsNullOrEmpty(userPassword))
            {
                Profile.Alert.Display("Fehler", "Eine Registrierung ist nicht mit einem leeren Accountnamen oder Passwort gültig!", "OK");
                return;
            }

            Person person = new Person();
            person.Birthday = this.page.AccountBirthdate_InputField;
            person.Name = userName;

            var accounts = await this.personPersistence.GetAll();
            Person account = null;

            if (accounts != null && accounts.Count > 0)
            {
                // The name match uses string ==, so it is exact and case-sensitive: "Anna" does
                // not block "anna".
                account = accounts.FirstOrDefault(x => x.Name == userName);

                if (account != null)
                {
                    Profile.Alert.Display("Fehler", $"Der eingegebene Benutzername '{userName}' ist bereits vergeben.\n\nBitte wähle einen anderen Benutzernamen.", "OK");
                    return;
                }
            }

            Raltetor.Profile.Password password = new Raltetor.Profile.Password(userPassword);
            // Only the hash and salt from Password are stored on the person, not the plain
            // password.
            person.Password = password.password.hash;
            person.Salt = password.password.salt;

            // The person returned by Create replaces the local one, and that instance becomes the
            // global account.
            person = await this.personPersistence.Create(person);

            Raltetor.Global.account = person;
        }

        /// <summary>
        /// The OpenProfileView.
        /// </summary>
        public void OpenProfileView()
        {
            // Assigning MainPage replaces the whole current page stack with the shell.
            Microsoft.Maui.Controls.Application.Current.MainPage = new DefaultShell();
        }

        /// <summary>
        /// The RegisterAccountAndOpenProfile.
        /// </summary>
        public async void RegisterAccountAndOpenProfile()
        {
            await RegisterAccount();

            // Navigation depends only on Global.account being non-null after the attempt; a
            // rejected registration returns without setting it.
            if (Global.account != null)
                OpenProfileView();
        }
    }
}
