/*
 * Maps interest category names to their option lists in the public interessen dictionary.
 */
using System.Collections.Generic;

namespace Raltetor.Src.Profile {
    public class Interests {



        /// <summary>
        /// Fills interessen with the categories Sport and Haustiere; each list is added before its
        /// items, which works because the dictionary holds the same list object. A second call
        /// throws, since Dictionary.Add rejects a duplicate key.
        /// </summary>
        private void InterestOptions()
        {
            List<string> SportInt = new List<string>();
            interessen.Add("Sport", SportInt);
            SportInt.Add("gym");
            SportInt.Add("Buldern");
            SportInt.Add("Tennis");
            SportInt.Add("Fußball");
            SportInt.Add("Boxen");
            SportInt.Add("Reiten");
            SportInt.Add("Schwimmen");
         
            List<string> Haustiere = new List<string>();
            interessen.Add("Haustiere", Haustiere);
            Haustiere.Add("Katze");
            Haustiere.Add("Hund");
            Haustiere.Add("Schlange");
            Haustiere.Add("Vogel");
        }

        /// <summary>
        /// Starts empty until InterestOptions fills it.
        /// </summary>
        public Dictionary<string,List<string>> interessen = new Dictionary<string,List<string>>();
    }
}
