/*
 * Pairs a sign name with its per-sign Points scores.
 */
namespace Raltetor.Profile
{
    public class SternzeichenMatch
    {
        public string Name { get; set; }
        public Points Ranking { get; set; }
    }
}
