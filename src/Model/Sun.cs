/*
 * Chooses a Twilight boundary near a given moment by comparing startTime with the twilight start
 * computed for its own date. GetSunrise returns that date's start, or the next date's start once
 * startTime has reached it. GetSunset returns the previous date's end before that start, or the
 * same date's end from then on.
 */
using System;

namespace SupernovaPlanGenerator.Model
{
    public class Sun
    {

        public static System.DateTime GetSunrise(System.DateTime startTime, double lat, double lon)
        {
            DateTime TwilightStart = Twilight.GetTwilightStart(startTime, lat, lon);
            DateTime TwilightEnd = Twilight.GetTwilightEnd(startTime, lat, lon);

            // Once startTime is at or past its own date's start, the start is computed again for
            // the following day.
            if ( startTime < TwilightStart)
            {
                TwilightStart = Twilight.GetTwilightStart(startTime, lat, lon);
            }
            else 
            {
                TwilightStart = Twilight.GetTwilightStart(startTime.AddDays(1), lat, lon);
            }
            return TwilightStart;
        }

        public static System.DateTime GetSunset(System.DateTime startTime, double lat, double lon)
        {
            DateTime TwilightStart = Twilight.GetTwilightStart(startTime, lat, lon);
            DateTime TwilightEnd = Twilight.GetTwilightEnd(startTime, lat, lon);

            // Before its own date's start, startTime is still in the previous day's night, so that
            // day's end is used.
            if(startTime< TwilightStart)
            {
                TwilightEnd = Twilight.GetTwilightEnd(startTime.AddDays(-1), lat, lon);
            }
            else
            {
                TwilightEnd = Twilight.GetTwilightEnd(startTime, lat, lon);
            }
            return TwilightEnd;
        }

    }
}
