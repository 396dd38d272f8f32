/*
 * Turns a birth date and hour into Sign values using int arithmetic wrapped modulo 12. It computes
 * the sun sign from the date, the rising sign from the sun sign and the hour, and the descendant
 * as six steps past the rising sign.
 */
using System;

namespace Raltetor.Profile
{
    public static class SignCalculations
    {
        public static Sign RisingCalculation(DateTime birthday, Sign sunSign)
        {
            // Counts two-hour steps from 08:00: hours 8–9 give 0, 10–11 give 1 and 6–7 give -1.
            // The decrement makes negative offsets round downward, so hour 5 gives -3, then -4,
            // then -2.
            int stundenraster = (birthday.Hour - 8);
            if (stundenraster < 0)
            {
                stundenraster--;
            }
            stundenraster = stundenraster / 2;

            // Keeps the left operand of % non-negative, because in C# a negative int % 12 stays
            // negative. Example: sun 0 at hour 5 gives 11 + 0 - 2 + 2 = 11.
            if ((int)(sunSign + stundenraster + 1) <= 0)
            {
                return (Sign)(((12 - 1) + (int)(sunSign) + stundenraster + 2) % 12);
            }
            else
            {
                return (Sign)(((int)(sunSign) + stundenraster + 1) % 12);
            }

        }
        public static Sign SunSignCalculation(DateTime birthday)
        {
            DateTime[] datetimes = {
                new DateTime(birthday.Year, 12, 22),
                new DateTime(birthday.Year, 1, 21),
                new DateTime(birthday.Year, 2, 20),
                new DateTime(birthday.Year, 3, 21),
                new DateTime(birthday.Year, 4, 21),
                new DateTime(birthday.Year, 5, 21),
                new DateTime(birthday.Year, 6, 22),
                new DateTime(birthday.Year, 7, 23),
                new DateTime(birthday.Year, 8, 24),
                new DateTime(birthday.Year, 9, 24),
                new DateTime(birthday.Year, 10, 24),
                new DateTime(birthday.Year, 11, 23),
                new DateTime(birthday.Year, 12, 22)
            };

            int sign = 0;

            for (int i = 1; i < 13; i++)
            {
                // Each boundary is at midnight, so a birthday on a boundary day maps to the next
                // sign. A birthday on or after Dec 22 matches nothing, so sign stays 0.
                if (birthday < datetimes[i])
                {
                    sign = i - 1;
                    break;
                }
            }
            return (Sign)sign;
        }

        public static Sign DescendantCalculation(Sign risingSign)
        {
            // Example: rising sign 8 gives (8 + 6) % 12 = 2.
            return (Sign)(((int)risingSign + 6) % 12);

        }
    }
}
