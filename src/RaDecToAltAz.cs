/*
 * Converts equatorial coordinates in degrees into altitude and azimuth for a site and a UTC
 * moment. It estimates the local sidereal angle from the days since noon UTC on 1 January 2000
 * plus the hour of day, takes the hour angle, and then rotates the unit vector of the object
 * through the site's colatitude to read both angles.
 */
using System;

namespace SupernovaPlanGenerator
{
    class RaDecToAltAz
    {
        double RA = 250.425;
        double Dec = 36.46667;
        double Lat = 51.76954;
        double Long = 4.605606;

        /// <summary>
        /// Uses the current UTC time.
        /// </summary>
        public static AltAz Calculate(double RA, double Dec, double Lat, double Long)
        {
            return Calculate(RA, Dec, Lat, Long, DateTime.UtcNow);
        }
        
        public static AltAz Calculate(double RA, double Dec, double Lat, double Long, DateTime Date)
        {
            // Subtracting DateTime values ignores Kind, so Date must already be UTC or the result
            // shifts by the offset.
            double DU = (Date - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays;
            // Only the hour and minute of Date count, with seconds dropped: 21:30 adds 15 × 21.5 =
            // 322.5 degrees. Longitude is added, so east counts as positive, and the +360 keeps
            // C#'s % from returning a negative value.
            double GMST0 = (100.46 + 0.985647 * DU + Long + 15 * (Date.Hour + (double)Date.Minute / 60) + 360) % 360;
            // Hour angle is local sidereal angle minus RA, wrapped into 0 to 360 for RA within
            // that range.
            double HA = (GMST0 - RA + 360) % 360;

            double x = Math.Cos(HA * (Math.PI / 180)) * Math.Cos(Dec * (Math.PI / 180));
            double y = Math.Sin(HA * (Math.PI / 180)) * Math.Cos(Dec * (Math.PI / 180));
            double z = Math.Sin(Dec * (Math.PI / 180));

            double xhor = x * Math.Cos((90 - Lat) * (Math.PI / 180)) - z * Math.Sin((90 - Lat) * (Math.PI / 180));
            double yhor = y;
            double zhor = x * Math.Sin((90 - Lat) * (Math.PI / 180)) + z * Math.Cos((90 - Lat) * (Math.PI / 180));

            // Atan2 returns -180 to 180 degrees, so adding 180 gives 0 to 360.
            double azimuth = Math.Atan2(yhor, xhor) * (180 / Math.PI) + 180;
            // Asin keeps altitude between -90 and 90 degrees.
            double altitude = Math.Asin(zhor) * (180 / Math.PI);
            return new AltAz()
            {
                Alt = altitude,
                Az = azimuth
            };
        }

        public class AltAz
        {
            Double _Alt;
            Double _Az;
            public double Alt { get => _Alt; set => _Alt = value; }
            public double Az { get => _Az; set => _Az = value; }
        }

    }
}
