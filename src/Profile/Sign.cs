namespace Raltetor.Profile
{
    /// <summary>
    /// The twelve signs in zodiac order from Steinbock; ToString() gives the key that ReadSigns
    /// and SignToInt look up.
    /// </summary>
    public enum Sign
    {
        Steinbock,
        Wassermann,
        Fische,
        Widder,
        Stier,
        Zwilling,
        Krebs,
        Loewe,
        Jungfrau,
        Waage,
        Skorpion,
        Schuetze
    }
}
