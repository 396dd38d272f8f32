/*
 * These tests cover the Explore tab, the profile of another person reached from it, and likes.
 * They drive the app through AppFixture's text commands (Register, Login, Do) and read back the
 * rendered screen text. Each list item is parsed into its name and its percentage score. The
 * results are checked against Person and Like records fetched with app.Stored. The last test
 * builds Person objects and a Matching directly, without the app, to check the raw points and the
 * percent mapping.
 */
using System.Text.Json.Nodes;
using Raltetor.Profile;
using Raltetor.Src.Model;

namespace Raltetor.Tests;

[Collection("App")]
public class ExploreTests
{
    readonly AppFixture app;

    public ExploreTests(AppFixture app) => this.app = app;

    // The list items of the last Explore screen in the device's output.
    static List<string> Items(string output) => output.Split("=== MatchPage ===").Last().Split('\n').Where(line => line.StartsWith("Item: ")).ToList();

    /// <summary>
    /// Takes the last " | " field and strips its percent sign, so "Item: x |  | 62%" yields 62. A
    /// tail that is not a number makes int.Parse throw.
    /// </summary>
    static int Score(string item) => int.Parse(item.Split(" | ").Last().TrimEnd('%'));

    /// <summary>
    /// Single throws unless exactly one stored Person has this name, so a name reused across tests
    /// would fail here.
    /// </summary>
    int IdOf(string name) => (int)app.Stored("Person", "Name", name).Single()!["id"]!;

    [Fact]
    public void ExploreListsEveryOtherPersonOnceBestFirst()
    {
        string me = AppFixture.NewName("me"), other = AppFixture.NewName("other"), third = AppFixture.NewName("third");
        app.Register(other, "pw", "1985-08-01", "08:00");
        app.Register(third, "pw", "1978-11-30", "22:10");
        // The first two screens below are taken without any Login, so they rely on the session
        // left by registering me last.
        app.Register(me, "pw", "1990-03-12", "14:35");

        // The same list is checked three ways: Explore opened directly, Explore left and reopened,
        // and Explore after a fresh login. The result must not depend on how the page was reached.
        foreach (string screen in new[] { app.Do("tab 2"), app.Do("tab 1", "tab 2"), app.Login(me, "pw") + app.Do("tab 2") })
        {
            List<string> items = Items(screen);
            Assert.Single(items, item => item.StartsWith($"Item: {other} |"));
            Assert.Single(items, item => item.StartsWith($"Item: {third} |"));
            // The middle field is empty. The 62% and 25% follow from these birthdays and birth
            // times compared with me's.
            Assert.Contains($"Item: {other} |  | 62%", items);
            Assert.Contains($"Item: {third} |  | 25%", items);
            Assert.DoesNotContain(items, item => item.StartsWith($"Item: {me} |"));
            // The scores are compared with a descending copy of themselves, so the list must be
            // sorted best first. Equal scores may come in any order.
            Assert.Equal(items.Select(Score).OrderByDescending(score => score), items.Select(Score));
        }
    }

    [Fact]
    public void ExploreSkipsAPersonWhoDeletedTheirAccount()
    {
        string me = AppFixture.NewName("me"), gone = AppFixture.NewName("gone"), kept = AppFixture.NewName("kept");
        app.Register(gone, "pw", "1985-08-01", "08:00");
        app.Register(kept, "pw", "1992-11-20", "22:10");
        app.Register(me, "pw", "1990-03-12", "14:35");
        app.Do("tab 2");
        app.Login(gone, "pw");
        // gone deletes their own account from tab 4 through the confirmation dialog. An Explore
        // list that included them was already opened before the deletion.
        app.Do("tab 4", "tap Konto löschen", "Ja, löschen!");

        List<string> items = Items(app.Login(me, "pw") + app.Do("tab 2"));
        // A deleted person must not leave behind an item with an empty name.
        Assert.DoesNotContain(items, item => item.StartsWith("Item:  |"));
        Assert.Single(items, item => item.StartsWith($"Item: {kept} |"));
    }

    [Fact]
    public void AnotherPersonsProfileShowsThemAndEditsNothing()
    {
        string other = AppFixture.NewName("shown");
        app.Register(other, "pw", "1985-08-01", "08:00");
        // The short bio is typed into other's own profile, then tab 4 leaves the page so the bio
        // gets stored.
        app.Do("tap Kurzbeschreibung über mich", $"type Edit_ProfileShortBio Hallo von {other}", "tab 4");
        app.Register(AppFixture.NewName("viewer"), "pw");

        string profile = app.Do("tab 2", $"tap {other}");
        Assert.Contains($"Lab_ProfileName: {other}\n", profile);
        Assert.Contains("Lab_ProfileSternzeichen: Loewe\n", profile);
        Assert.Contains($"Lab_ProfileShortBio: Hallo von {other}\n", profile);
        // The tab icon instead of the heart means this person is not yet liked.
        Assert.Contains("ImageButton LikeButton: [matches_tab_ico.png]", profile);
        Assert.DoesNotContain("Lab_OwnProfileNotice", profile);
        Assert.DoesNotContain("Lab_BioNotice", profile);

        Assert.Contains("*** Alert: Der Aszendent 'Jungfrau'\nMit Aszendent Jungfrau", app.Do("tap Lab_ProfileAszendent"));
        // On someone else's profile, tapping the bio areas must open no editor.
        Assert.DoesNotContain("Editor", app.Do("tap Über mich", "tap Kurzbeschreibung über mich"));
    }

    [Fact]
    public void LikeTogglesAndALikeBackIsAMatch()
    {
        string first = AppFixture.NewName("liker"), second = AppFixture.NewName("liked");
        app.Register(second, "pw", "1985-08-01", "08:00");
        app.Register(first, "pw");
        int firstId = IdOf(first), secondId = IdOf(second);

        app.Do("tab 2", $"tap {second}");
        Assert.Contains("LikeButton: [heart.png]", app.Do("tap LikeButton"));
        // A like is stored as one row: LikerId is the one who tapped, likedId is the target, and
        // isMutual starts false.
        JsonNode like = app.Stored("Like", "LikerId", firstId).Single()!;
        Assert.Equal(secondId, (int)like["likedId"]!);
        Assert.False((bool)like["isMutual"]!);

        // A second tap unlikes and deletes the row. A third tap likes again so that second can
        // like back.
        Assert.Contains("LikeButton: [matches_tab_ico.png]", app.Do("tap LikeButton"));
        Assert.Empty(app.Stored("Like", "LikerId", firstId));
        app.Do("tap LikeButton");

        app.Login(second, "pw");
        string likedBack = app.Do("tab 2", $"tap {first}", "tap LikeButton");
        Assert.Contains("*** Alert: Match\nEs ist ein Match!", likedBack);
        Assert.Contains("LikeButton: [heart.png]", likedBack);
        // A like back sets isMutual on both rows, not only on the newer one.
        Assert.True((bool)app.Stored("Like", "LikerId", firstId).Single()!["isMutual"]!);
        Assert.True((bool)app.Stored("Like", "LikerId", secondId).Single()!["isMutual"]!);
        // Leaving and reopening the profile still shows the heart, so the button state comes from
        // the stored likes.
        Assert.Contains("LikeButton: [heart.png]", app.Do("back", $"tap {first}"));

        // When one side withdraws, only their row is deleted. The other row stays but loses
        // isMutual.
        Assert.Contains("LikeButton: [matches_tab_ico.png]", app.Do("tap LikeButton"));
        Assert.Empty(app.Stored("Like", "LikerId", secondId));
        Assert.False((bool)app.Stored("Like", "LikerId", firstId).Single()!["isMutual"]!);
    }

    [Fact]
    public void MatchingScoresKnownBirthdaysWorstFirst()
    {
        Person me = new Person { Id = 1, Birthday = new DateTime(1990, 3, 12, 14, 35, 0) };
        Person best = new Person { Id = 2, Birthday = new DateTime(1999, 4, 20, 4, 0, 0) };
        Person worst = new Person { Id = 3, Birthday = new DateTime(1987, 9, 15, 12, 0, 0) };
        Person twin = new Person { Id = 4, Birthday = me.Birthday };

        Matching matching = new Matching(me, new List<Person> { best, twin, worst });
        // Matches come out in ascending Points, worst first: 15, 84, 87. An identical birthday
        // scores 87, not a maximum.
        Assert.Equal(new[] { (3, 15), (2, 84), (4, 87) }, matching.Matches.Select(match => (match.PersonBId, match.Points)));
        Assert.All(matching.Matches, match => Assert.Equal(1, match.PersonAId));
        // Within this range, a larger argument gives a lower percentage, down to 0 at 36.
        Assert.Equal(100, matching.PercentCalculations(4));
        Assert.Equal(0, matching.PercentCalculations(36));
    }
}
