/*
 * These tests check that the start page leads to login and registration, and that both reject
 * empty name or password fields.
 */
namespace Raltetor.Tests;

[Collection("App")]
public class StartPageTests
{
    readonly AppFixture app;

    public StartPageTests(AppFixture app) => this.app = app;

    [Fact]
    public void StartPageLeadsToLoginAndRegister()
    {
        string screen = app.StartPage();
        Assert.Contains("=== MainPage ===", screen);
        Assert.Contains("Liebe steht in den Sternen!", screen);

        // Tapping Login with empty fields must show the validation message instead of signing in.
        string login = app.Do("tap Anmelden", "tap Login");
        Assert.Contains("Ein Login ist nicht mit einem leeren Accountnamen oder Passwort gültig!", login);
        Assert.Contains("=== RegisterPage ===", app.Do("tap Registriere dich hier"));
        // Each back steps down the navigation stack: from register to login, then from login to
        // the start page.
        Assert.StartsWith("=== LoginPage ===", app.Do("back"));
        Assert.StartsWith("=== MainPage ===", app.Do("back"));

        // The first tap opens the register page and the second submits its empty form.
        string register = app.Do("tap Registrieren", "tap Registrieren");
        Assert.Contains("Eine Registrierung ist nicht mit einem leeren Accountnamen oder Passwort gültig!", register);
    }
}
