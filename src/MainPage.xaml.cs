/*
 * Start page whose register and login button handlers delegate to a controller; the page passes
 * itself in and exposes its Navigation through IPage.
 */
using Raltetor.CustomControls;

namespace Raltetor
{
    public partial class MainPage : ContentPage, IPage
    {

        MainPageController controller;
        public MainPage()
        {
            InitializeComponent();

            // Created after InitializeComponent, so XAML-defined elements exist before the
            // controller receives this page.
            controller = new MainPageController(this);
        }

        void RegisterButton_Clicked(object sender, EventArgs e)
        {
            controller.OpenRegisterPage();
        }
        void LoginButton_Clicked(object sender, EventArgs e)
        {
            controller.OpenLoginPage();
        }

        public INavigation navigation => Navigation;

    }

}
