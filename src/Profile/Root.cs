/*
 * Top-level object holding the list of SternzeichenMatch entries.
 */
using System.Collections.Generic;

namespace Raltetor.Profile
{
    public class Root
    {
        public List<SternzeichenMatch> SternzeichenMatch { get; set; }


    }
}
