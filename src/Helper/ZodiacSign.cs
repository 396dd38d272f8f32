namespace Raltetor.Src.Helper
{
    /// <summary>
    /// The four sign roles that Matching compares.
    /// </summary>
    public enum ZodiacSign
    {
        Sun,
        Rising,
        Venus,
        Descendant
    }
}
