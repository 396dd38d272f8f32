/*
 * Controller for the start page that pushes the login or registration page onto the page's
 * navigation on request.
 */
using Raltetor.Src.Model;
using Raltetor.Src.Persistence;

namespace Raltetor
{
    public class MainPageController
    {
        private IPage form;
        private MainPageController() { }

        public MainPageController(IPage mainPage)
        {
            form = mainPage;
            // Resolving from the current main page's handler means a handler must already be
            // attached.
            var persistence = Application.Current.MainPage.Handler.MauiContext.Services.GetService<IPersistenceProvider<Person>>();
            persistence.GetById(0);
        }

        public void OpenLoginPage()
        {
            form.navigation.PushAsync(new LoginPage());
        }
        public void OpenRegisterPage()
        {
            form.navigation.PushAsync(new RegisterPage());
        }
    }
}
