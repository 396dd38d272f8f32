namespace Raltetor;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();

        // The start shell; SettingsPageController returns to it on logout.
        MainPage = new MainPage_AppShell();
    }
}
