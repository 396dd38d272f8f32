/*
 * These tests call the sign calculations directly, without the app. They cover the sun sign
 * borders, the rising sign by birth hour, the descendant, the Venus table with its out-of-range
 * message, and a description for every sign in every role.
 */
using Raltetor.Profile;

namespace Raltetor.Tests;

public class SignRulesTests
{
    [Theory]
    [InlineData("1990-01-20 23:59", Sign.Steinbock)]
    [InlineData("1990-01-21 00:00", Sign.Wassermann)]
    [InlineData("1990-03-12 14:35", Sign.Fische)]
    [InlineData("1990-12-21 23:59", Sign.Schuetze)]
    [InlineData("1990-12-22 00:00", Sign.Steinbock)]
    [InlineData("1991-01-01 00:00", Sign.Steinbock)]
    public void SunSignChangesAtItsBorders(string birthday, Sign expected)
    {
        Assert.Equal(expected, SignCalculations.SunSignCalculation(DateTime.Parse(birthday)));
    }
}

public class SignCalculationRulesTests
{
    [Theory]
    [InlineData(Sign.Fische, 8, Sign.Widder)]
    [InlineData(Sign.Fische, 7, Sign.Fische)]
    [InlineData(Sign.Fische, 5, Sign.Wassermann)]
    [InlineData(Sign.Steinbock, 3, Sign.Skorpion)]
    [InlineData(Sign.Steinbock, 0, Sign.Waage)]
    public void RisingMovesOneSignPerTwoHoursFromEight(Sign sun, int hour, Sign expected)
    {
        Assert.Equal(expected, SignCalculations.RisingCalculation(new DateTime(1990, 3, 12, hour, 0, 0), sun));
    }

    [Fact]
    public void DescendantIsOppositeTheRising()
    {
        // The descendant is six signs on from the rising, e.g. Krebs to Steinbock.
        Assert.Equal(Sign.Steinbock, SignCalculations.DescendantCalculation(Sign.Krebs));
        Assert.Equal(Sign.Zwilling, SignCalculations.DescendantCalculation(Sign.Schuetze));
    }

    [Fact]
    public void VenusSignChangesAtTheTablesInstants()
    {
        DateTime change = new DateTime(1975, 1, 30, 1, 5, 0);
        Assert.Equal("Fische", VenusSignCalculation.FindVenusSign(change));
        // The change instant itself already gives the new sign. One tick earlier still gives the
        // old one.
        Assert.Equal("Wassermann", VenusSignCalculation.FindVenusSign(change.AddTicks(-1)));
        // SignToInt numbers the names the same way as the Sign enum.
        Assert.Equal(Sign.Fische, (Sign)VenusSignCalculation.SignToInt("Fische"));
    }

    [Fact]
    public void VenusSignOutsideTheTableIsNone()
    {
        const string none = "Kein gültiges Venuszeichen gefunden.";
        // Dates before and after the table return a message string instead of a sign, and
        // SignToInt maps that message to 13.
        Assert.Equal(none, VenusSignCalculation.FindVenusSign(new DateTime(1975, 1, 6, 1, 38, 0)));
        Assert.Equal(none, VenusSignCalculation.FindVenusSign(new DateTime(2006, 3, 5, 3, 39, 0)));
        Assert.Equal(13, VenusSignCalculation.SignToInt(none));
    }

    [Theory]
    [InlineData("Sternzeichen")]
    [InlineData("Aszendent")]
    [InlineData("Venus")]
    [InlineData("Deszendent")]
    public void EveryRoleHasADescriptionForEverySign(string role)
    {
        ReadJson descriptions = new ReadJson();
        List<string> texts = Enum.GetValues<Sign>().Select(sign => descriptions.ReadSigns(sign.ToString(), role)).ToList();
        Assert.All(texts, text => Assert.False(string.IsNullOrWhiteSpace(text)));
        // Twelve distinct texts means no two signs share a description. An unknown name returns an
        // empty string rather than throwing.
        Assert.Equal(12, texts.Distinct().Count());
        Assert.Equal("", descriptions.ReadSigns("Zwillinge", role));
    }
}
