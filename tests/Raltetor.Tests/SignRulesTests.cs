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
