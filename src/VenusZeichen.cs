/*
 * Pairs a Sign with a start DateTime. The constructor copies both arguments into public settable
 * properties.
 */
using System;
using Raltetor.Profile;

namespace Raltetor
{
    public class VenusZeichen
    {
        public Sign Sternzeichen { get; set; }
        public DateTime StartDate { get; set; }

        public VenusZeichen(Sign Sternzeichen, DateTime Startdate)
        {
            this.Sternzeichen = Sternzeichen;
            this.StartDate = Startdate;
        }

    }
}
