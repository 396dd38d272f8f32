/*
 * Drives the account flows through device commands on the shared app fixture: registering, logging
 * in and out, changing the password and deleting the account. Each test checks both the printed
 * screen and what the backend stores. Every test makes fresh names with NewName so they don't
 * collide in the shared backend. Failure paths run inside WithoutBackend, and the tests then check
 * that the signed-in account and the page stayed as they were.
 */
using System.Text.Json.Nodes;
using Raltetor.Profile;

namespace Raltetor.Tests;

/// <summary>
/// xUnit runs tests of one collection one after another, which these tests need because all of them
/// drive the same device and Global.account.
/// </summary>
[Collection("App")]
public class AccountTests
{
    /// <summary>
    /// Tests match this fragment after the quoted account name, for example "'regab12cd' existiert
    /// nicht…", so a wrong name and a wrong password give the same text.
    /// </summary>
    const string LoginFailed = "existiert nicht oder das Passwort ist falsch!";
    readonly AppFixture app;

    public AccountTests(AppFixture app) => this.app = app;

    [Fact]
    public void RegisterStoresHashAndSaltAndOpensTheProfile()
    {
        string name = AppFixture.NewName("reg");
        string screen = app.Register(name, "geheim");

        Assert.Contains("=== SelfProfileViewPage ===", screen);
        Assert.Contains($"Lab_ProfileName: {name}", screen);
        JsonNode person = app.Stored("Person", "Name", name).Single()!;
        Assert.NotEqual("geheim", (string)person["password"]!);
        // Only lengths are checked: 128 characters of stored password and 64 bytes of decoded
        // salt, besides the plain password not being stored.
        Assert.Equal(128, ((string)person["password"]!).Length);
        Assert.Equal(64, Convert.FromBase64String((string)person["salt"]!).Length);
    }

    [Fact]
    public void LoginWithTheRightPasswordOpensTheProfile()
    {
        string name = AppFixture.NewName("login");
        app.Register(name, "geheim");

        string screen = app.Login(name, "geheim");
        Assert.Contains("=== SelfProfileViewPage ===", screen);
        Assert.Contains($"Lab_ProfileName: {name}", screen);
    }

    [Fact]
    public void LogoutShowsAWorkingStartPage()
    {
        app.Register(AppFixture.NewName("logout"), "geheim");

        app.Do("tab 4");
        Assert.StartsWith("=== MainPage ===", app.Do("tap Abmelden"));
        Assert.Null(Global.account);
        Assert.StartsWith("=== LoginPage ===", app.Do("tap Anmelden"));
    }

    [Fact]
    public void ChangePasswordNeedsTheOldOneAndANonEmptyNewOne()
    {
        string name = AppFixture.NewName("pwd");
        app.Register(name, "alt");

        // Plain lines after a tap answer the dialog that the tap opened; here the old-password
        // prompt gets a wrong value.
        Assert.Contains("Das eingegebene alte Passwort war falsch", app.Do("tab 4", "tap Passwort ändern", "falsch"));
        Assert.Contains("*** Prompt: Neues Passwort", app.Do("tap Passwort ändern", "alt"));
        // An empty line answers the new-password prompt with nothing; the refusal and a fresh
        // prompt appear in the same output.
        string emptyNew = app.Do("");
        Assert.Contains("Ein leeres Passwort als neues Passwort ist nicht gültig!", emptyNew);
        Assert.Contains("*** Prompt: Neues Passwort", emptyNew);
        Assert.Contains("Wir haben dein Passwort aktualisiert.", app.Do("neu"));

        Assert.Contains(LoginFailed, app.Login(name, "alt"));
        Assert.Contains("=== SelfProfileViewPage ===", app.Login(name, "neu"));

        // Kept so that a change that fails while the backend is down can be shown to leave the
        // signed-in account's password as it was.
        string? stored = Global.account.Password;
        app.Do("tab 4", "tap Passwort ändern", "neu");
        app.WithoutBackend(() =>
            Assert.Contains("Es gab einen kritischen Fehler mit der Datebank", app.Do("neuer")));
        Assert.Equal(stored, Global.account.Password);

        // Calls the model directly: an empty new password returns false, and the old one still
        // matches.
        Password password = new Password("alt");
        Assert.False(password.changePassword("alt", ""));
        Assert.True(password.password.IsEqualTo("alt"));
    }

    [Fact]
    public void DeleteAccountAsksFirstThenRemovesThePerson()
    {
        string name = AppFixture.NewName("del");
        app.Register(name, "geheim");

        // Cancelling leaves the settings page, whose last line is the delete button, and the
        // person stays stored.
        Assert.EndsWith("Button: [Konto löschen]", app.Do("tab 4", "tap Konto löschen", "Nein, abbrechen!").Trim());
        Assert.Single(app.Stored("Person", "Name", name));

        app.Do("tap Konto löschen");
        Assert.StartsWith("=== MainPage ===", app.Do("Ja, löschen!"));
        Assert.Empty(app.Stored("Person", "Name", name));
        Assert.Contains(LoginFailed, app.Login(name, "geheim"));

        // A second account, because the first is gone; a failed delete without a backend keeps it
        // signed in on the settings page.
        app.Register(AppFixture.NewName("keep"), "geheim");
        app.Do("tab 4", "tap Konto löschen");
        app.WithoutBackend(() =>
            Assert.Contains("Es gab einen kritischen Fehler mit der Datebank", app.Do("Ja, löschen!")));
        Assert.NotNull(Global.account);
        Assert.StartsWith("=== SettingsPage ===", app.Do("show"));
    }

    [Fact]
    public void WrongAccountDataIsRefused()
    {
        string name = AppFixture.NewName("err");
        app.Register(name, "geheim");

        Assert.Contains("Ein Login ist nicht mit einem leeren Accountnamen oder Passwort gültig!", app.Login(name, ""));
        Assert.Contains($"'{name}x' {LoginFailed}", app.Login(name + "x", "geheim"));
        Assert.Contains($"'{name}' {LoginFailed}", app.Login(name, "falsch"));

        // Registering a taken name shows the message and stays on the register page.
        string again = app.Register(name, "anders");
        Assert.Contains($"Der eingegebene Benutzername '{name}' ist bereits vergeben.", again);
        Assert.StartsWith("=== RegisterPage ===", app.Do("show"));
        Assert.Contains("Eine Registrierung ist nicht mit einem leeren Accountnamen oder Passwort gültig!", app.Register("", "geheim"));

        app.WithoutBackend(() =>
            Assert.Contains("Es gab einen kritischen Fehler mit der Datebank", app.Login(name, "geheim")));
    }
}
