/*
 * Login screen that creates its controller with itself as the page interface, so the controller
 * can read and set the username and password boxes and navigate, while clicks are forwarded to it.
 */
using Raltetor.ViewController;
using Raltetor.ViewInterfaces;
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Raltetor {
    public partial class LoginPage : ContentPage, ILoginPage {
        private LoginPageController controller;

        public LoginPage() {
            InitializeComponent();
            // InitializeComponent runs first so the named text boxes exist before the controller
            // receives the page.
            controller = new(this);
        }

        private async void LoginButton_Clicked(object sender, EventArgs e) {
            // The profile view opens only when the awaited load reports true.
            if (await controller.LoadUserProfile())
				controller.OpenProfileView();
        }

        private void RegisterHereLink_Clicked(object sender, EventArgs e) {
            controller.OpenRegisterPage();
        }
        public string AccountName_Textbox { get => TBox_Username.Text; set => TBox_Username.Text = value; }
        public string AccountPassword_Textbox { get => TBox_Password.Text; set => TBox_Password.Text = value; }

        public INavigation navigation {
            get { return Navigation; }
        }
    }
}
