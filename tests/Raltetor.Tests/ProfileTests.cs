/*
 * These tests cover the own profile page after registration. It shows four signs, each with its
 * description in an alert, and the default picture. The two bio texts are edited there and stored
 * on leaving the page or finishing the editor. One test writes a changed record through the REST
 * client to show that leaving the page without edits does not overwrite it.
 */
using System.Text.Json.Nodes;
using Raltetor.Profile;

namespace Raltetor.Tests;

[Collection("App")]
public class ProfileTests
{
    /// <summary>
    /// This must equal the address the app assigns to new accounts.
    /// </summary>
    const string DefaultPicture = "https://images.example/raltetor/default.jpg";
    readonly AppFixture app;

    public ProfileTests(AppFixture app) => this.app = app;

    [Theory]
    [InlineData("1990-03-12", "14:35", "Fische", "Krebs", "Steinbock", "Wassermann")]
    [InlineData("1985-08-01", "08:00", "Loewe", "Jungfrau", "Fische", "Zwilling")]
    public void ProfileShowsTheSignsWithTheirDescriptions(string date, string time, string sun, string rising, string descendant, string venus)
    {
        string screen = app.Register(AppFixture.NewName("signs"), "pw", date, time);
        Assert.Contains($"Lab_ProfileSternzeichen: {sun}\n", screen);
        Assert.Contains($"Lab_ProfileAszendent: {rising}\n", screen);
        Assert.Contains($"Lab_ProfileDeszendent: {descendant}\n", screen);
        Assert.Contains($"Lab_ProfileVenuszeichen: {venus}\n", screen);

        // Expected descriptions are read with ReadJson, not written out, so the alert must show
        // exactly those texts. The role key "Venus" differs from the label name "Venuszeichen".
        ReadJson descriptions = new ReadJson();
        Assert.Contains($"Das Sternzeichen '{sun}'\n{descriptions.ReadSigns(sun, "Sternzeichen")}\n", app.Do("tap Lab_ProfileSternzeichen"));
        Assert.Contains($"Der Aszendent '{rising}'\n{descriptions.ReadSigns(rising, "Aszendent")}\n", app.Do("tap Lab_ProfileAszendent"));
        Assert.Contains($"Der Deszendent '{descendant}'\n{descriptions.ReadSigns(descendant, "Deszendent")}\n", app.Do("tap Lab_ProfileDeszendent"));
        Assert.Contains($"Das Venuszeichen '{venus}'\n{descriptions.ReadSigns(venus, "Venus")}\n", app.Do("tap Lab_ProfileVenuszeichen"));
    }

    [Fact]
    public void NewAccountGetsTheDefaultPicture()
    {
        string name = AppFixture.NewName("pic");
        Assert.Contains($"Img_ProfilePic: {DefaultPicture}", app.Register(name, "pw"));
        Assert.Equal(DefaultPicture, (string)app.Stored("Person", "Name", name).Single()!["profilePicUrl"]!);
    }

    [Theory]
    [InlineData("Über mich", "Edit_ProfileBio", "Lab_ProfileBio", "selfBio", "Hier klicken um deine Bio zu ändern.", "Ich mag Sterne.")]
    [InlineData("Kurzbeschreibung über mich", "Edit_ProfileShortBio", "Lab_ProfileShortBio", "shortSelfBio", "Hier klicken um deine Kurzbeschreibung zu ändern.", "Kurz und gut")]
    public void BioIsEditedShownAndSavedOnLeaving(string area, string editor, string label, string property, string hint, string text)
    {
        string name = AppFixture.NewName("bio");
        // Before any edit, the label shows the hint text, not an empty value.
        Assert.Contains($"{label}: {hint}", app.Register(name, "pw"));

        Assert.Contains($"Editor {editor}: \"\"", app.Do($"tap {area}"));
        // Tapping the name label leaves the editor, and the label shows the typed text at once.
        Assert.Contains($"{label}: {text}\n", app.Do($"type {editor} {text}", "tap Lab_ProfileName"));
        // Switching tabs leaves the page, and that is what writes the bio. The property name is
        // the field in the stored JSON.
        app.Do("tab 4");
        Assert.Equal(text, (string)app.Stored("Person", "Name", name).Single()![property]!);

        Assert.Contains($"{label}: {text}\n", app.Login(name, "pw"));
        // Finishing the editor with done also commits the text.
        Assert.Contains($"{label}: anders\n", app.Do($"tap {area}", $"type {editor} anders", $"done {editor}"));
    }

    [Fact]
    public void LeavingWithoutAChangeWritesNothing()
    {
        string name = AppFixture.NewName("nochange");
        app.Register(name, "pw");
        JsonNode stored = app.Stored("Person", "Name", name).Single()!;
        stored["selfBio"] = "von woanders";
        // The record is changed directly through REST, so the app's own copy is now stale.
        app.Rest.PutAsync($"Person/{stored["id"]}", new StringContent(stored.ToJsonString(), System.Text.Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();

        // The editor is opened and left without typing. If leaving wrote the stale copy back, "von
        // woanders" would be lost.
        app.Do("tap Über mich", "tap Lab_ProfileName", "tab 4");
        Assert.Equal("von woanders", (string)app.Stored("Person", "Name", name).Single()!["selfBio"]!);
    }

    [Fact]
    public void InterestsPageOpensAndGoesBack()
    {
        app.Register(AppFixture.NewName("interest"), "pw");
        string interests = app.Do("tap Interessen hinzufügen");
        Assert.StartsWith("=== InterestPage ===", interests);
        Assert.Contains("Button: [Fußball]", interests);
        // Back from the interests page returns to the own profile.
        Assert.StartsWith("=== SelfProfileViewPage ===", app.Do("back"));
    }
}
