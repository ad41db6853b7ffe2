// Stand-in for the ASCOM Platform's Util and Transform classes, which are Windows-only and served
// by no registry. Only the members the CCDCiel and SGP exports call are here.
using System;
using System.Globalization;

namespace ASCOM.Utilities
{
    public class Util
    {
        /// <summary>
        /// "hh:mm:ss.ss" to decimal hours.
        /// </summary>
        public double HMSToHours(string hms)
        {
            return Sexagesimal(hms);
        }

        /// <summary>
        /// "+dd:mm:ss.s" or "-dd:mm:ss.s" to decimal degrees; the sign applies to the whole value.
        /// </summary>
        public double DMSToDegrees(string dms)
        {
            return Sexagesimal(dms);
        }

        /// <summary>
        /// Decimal hours to "HH:MM:SS", whole seconds rounded.
        /// </summary>
        public string HoursToHMS(double hours)
        {
            int[] parts = Split(hours);
            return (hours < 0 ? "-" : "") + string.Format("{0:00}:{1:00}:{2:00}", parts[0], parts[1], parts[2]);
        }

        /// <summary>
        /// Decimal degrees to DD° MM' SS", whole seconds rounded.
        /// </summary>
        public string DegreesToDMS(double degrees)
        {
            int[] parts = Split(degrees);
            return (degrees < 0 ? "-" : "") + string.Format("{0:00}° {1:00}' {2:00}\"", parts[0], parts[1], parts[2]);
        }

        private static double Sexagesimal(string text)
        {
            string[] parts = text.Trim().Split(':');
            double value = 0;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                value = Math.Abs(double.Parse(parts[i], CultureInfo.InvariantCulture)) + value / 60.0;
            }
            return parts[0].Trim().StartsWith("-") ? -value : value;
        }

        private static int[] Split(double value)
        {
            long seconds = (long)Math.Round(Math.Abs(value) * 3600.0);
            return new int[] { (int)(seconds / 3600), (int)(seconds / 60 % 60), (int)(seconds % 60) };
        }
    }
}

namespace ASCOM.Astrometry.Transform
{
    /// <summary>
    /// Holds the site and a J2000 position; only J2000 is set and read back, so no precession is
    /// computed.
    /// </summary>
    public class Transform
    {
        public double SiteLatitude { get; set; }
        public double SiteLongitude { get; set; }
        public double RAJ2000 { get; private set; }
        public double DecJ2000 { get; private set; }

        public void SetJ2000(double ra, double dec)
        {
            RAJ2000 = ra;
            DecJ2000 = dec;
        }
    }
}
