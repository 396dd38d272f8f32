/*
 * Scores how well one person's astrological signs fit each person in a list, and keeps the results
 * as Match records. Both constructors store the inputs and run PointCounter at once, so Matches is
 * already filled when construction ends. PointCounter works out the user's sun, rising, Venus and
 * descendant signs and loads a ranking for each one through GetRanking. For each other person,
 * Compatibility looks up that person's corresponding sign in those rankings. The four values are
 * summed, turned into a percent and sorted.
 */
using System;
using System.Collections.Generic;
using Raltetor.Src.Model;
using System.Text.Json;
using Raltetor.Src.Helper;

namespace Raltetor.Profile
{
    public class Matching
    {
        public Person User { get; }
        public List<Person> UserListe { get; }
        public List<Match> Matches { get; }
        /// <summary>
        /// The array is copied into a new list, while the List constructor below keeps the caller's
        /// own list.
        /// </summary>
        public Matching(Person user, Person[] userliste)
        {
            User = user;
            UserListe = new(userliste);
            Matches = new();
            PointCounter();
        }

        public Matching(Person user, List<Person> userliste)
        {
            User = user;
            UserListe = userliste;
            Matches = new();
            PointCounter();
        }

        private void PointCounter()
        {
            //User la Sonne Mond und venus berechnen.
            var zSonneUser = SignCalculations.SunSignCalculation(User.Birthday);
            var zMondUser = SignCalculations.RisingCalculation(User.Birthday, zSonneUser);
            var zVenusUser = (Sign)VenusSignCalculation.SignToInt(VenusSignCalculation.FindVenusSign(User.Birthday));
            var zDeszendentUser = SignCalculations.DescendantCalculation(zMondUser);

            Points rankingSonne = GetRanking(zSonneUser);
            Points rankingMond = GetRanking(zMondUser);
            Points rankingVenus = GetRanking(zVenusUser);
            Points rankingDesc = GetRanking(zDeszendentUser);

            foreach (var person in UserListe)
            {
                int points = Compatibility(rankingSonne, person, (int)ZodiacSign.Sun);
                points += Compatibility(rankingMond, person, (int)ZodiacSign.Rising);
                points += Compatibility(rankingVenus, person, (int)ZodiacSign.Venus);
                points += Compatibility(rankingDesc, person, (int)ZodiacSign.Descendant);
                // Sums from 4 to 36 map onto 100 down to 0, and the cast truncates: a sum of 10
                // gives 100 - 6 / 0.32 = 81.25, stored as 81. Sums above 36 give negative values.
                points = (int)(100 - (points - 4) / 0.32);

                Match match = new()
                {
                    PersonAId = User.Id,
                    PersonBId = person.Id,
                    Points = points
                };

                Matches.Add(match);
            }
            // Ascending order, so the lowest percent comes first.
            Matches.Sort((x, y) => x.Points.CompareTo(y.Points));
        }

        /// <summary>
        /// Each call computes all four of the person's signs, keeps the one chosen by planet, and
        /// returns the ranking's value for that sign. When no case matches, it returns 12.
        /// </summary>
        private static int Compatibility(Points ranking, Person match, int planet)
        {
            // Keeps 12 if planet matches none of the four cases.
            int userSign = 12;
            var matchSonne = SignCalculations.SunSignCalculation(match.Birthday);
            var matchMond = SignCalculations.RisingCalculation(match.Birthday, matchSonne);
            var matchVenus = (Sign)VenusSignCalculation.SignToInt(VenusSignCalculation.FindVenusSign(match.Birthday));
            var matchDeszendent = SignCalculations.DescendantCalculation(matchMond);

            switch (planet)
            {
                case (int)ZodiacSign.Sun: userSign = (int)matchSonne; break;
                case (int)ZodiacSign.Rising: userSign = (int)matchMond; break;
                case (int)ZodiacSign.Venus: userSign = (int)matchVenus; break;
                case (int)ZodiacSign.Descendant: userSign = (int)matchDeszendent; break;
            }

            switch (userSign)
            {
                case (int)Sign.Steinbock: return ranking.Steinbock;
                case (int)Sign.Wassermann: return ranking.Wassermann;
                case (int)Sign.Fische: return ranking.Fische;
                case (int)Sign.Widder: return ranking.Widder;
                case (int)Sign.Stier: return ranking.Stier;
                case (int)Sign.Zwilling: return ranking.Zwillinge;
                case (int)Sign.Krebs: return ranking.Krebs;
                case (int)Sign.Loewe: return ranking.Loewe;
                case (int)Sign.Jungfrau: return ranking.Jungfrau;
                case (int)Sign.Waage: return ranking.Waage;
                case (int)Sign.Skorpion: return ranking.Skorpion;
                case (int)Sign.Schuetze: return ranking.Schuetze;
                default: return 12;
            }

        }

        public static Points GetRanking(Sign sign)
        {
            // The resource is read and parsed again on every call, which means four times per
            // PointCounter run.
            string json = Global.ReadJsonStringFromResources("Ranking.json");
            Root root = JsonSerializer.Deserialize<Root>(json);

            // SternzeichenMatch must hold an entry at each Sign's integer value, in that order.
            return root.SternzeichenMatch[(int)sign].Ranking;
        }

        /// <summary>
        /// Same formula as in PointCounter, so a sum of 4 gives 100.
        /// </summary>
        public int PercentCalculations (int points)
        {
            return (int)(100 - (points - 4) / 0.32);
        }
    }
}
