/*
 * Keeps catalogue details of an observable object as text and turns its colon-separated RA and DEC
 * strings into degrees, which RaDecToAltAz uses to give an altitude for a site and moment.
 * AltAtNight samples that altitude over a time window at a fixed step. MinAltAtNight and
 * MaxAltAtNight scan the sampled table, and the IsAbove tests compare one altitude or the peak
 * against a threshold. Static helpers also rewrite the same strings as decimal hours or as "h m s"
 * and "d m s" text.
 */
using SupernovaPlanGenerator;
using SupernovaPlanGenerator.Util;
using System.Collections.Generic;
using System.Linq;

namespace SupernovaPlanGenerator.Model
{
    public abstract class SkyObject : SlottableItem
    {
        public string Name { get; set; }
        public string RA { get; set; }
        public string DEC { get; set; }
        /// <summary>
        /// Parsed again from DEC on every read, so it follows DEC and throws when DEC is null.
        /// </summary>
        public double DECDEC { get { return DecToD(this.DEC); }}
        public double MinAlt { get; set; }
        public double MaxAlt { get; set; }
        public string LatestMag { get; set; }
        public string MinMag { get; set; }
        public string AKA { get; set; }
        public string Type { get; set; }
        public string HostGalaxy { get; set; }
        public string Offset { get; set; }
        public string LastObserved { get; set; }
        public string SpectroType { get; set; }
        public string z { get; set; }
        public string MaxMag { get; set; }
        public string MaxMagDate { get; set; }
        public string FirstObserved { get; set; }
        public string Discoverer { get; set; }
        public string SurfaceBrightness { get; set; }
        public string SizeMax { get; set; }
        public string SizeMin { get; set; }
        public string Description { get; set; }

        public static List<SkyObject> LoadData()
        {
            return null;
        }

        /// <summary>
        /// The signed latitude already places the site in its hemisphere, so the test is the same
        /// under Hemisphere.North and Hemisphere.South.
        /// </summary>
        public bool IsAboveAltAtTime(System.DateTime time, double interval, double lat, double lon, double alt, Model.Hemisphere hemisphere)
        {
            // The comparison is strict, so an altitude exactly equal to alt counts as not above.
            return AltAtTime(time, lat, lon) > alt;
        }

        /// <summary>
        /// RA is converted from hours to degrees and the time to UTC because the calculation counts
        /// days from a UTC epoch; ToUniversalTime treats a time of Unspecified kind as local.
        /// </summary>
        public double AltAtTime(System.DateTime time, double lat, double lon)
        {
            RaDecToAltAz.AltAz alt2 = RaDecToAltAz.Calculate(RaToD(this.RA), DecToD(this.DEC), lat, lon, time.ToUniversalTime());
            return alt2.Alt;
        }

        public bool IsAboveAltAtNight(System.DateTime startTime, System.DateTime endTime, double interval, double lat, double lon, double alt, Model.Hemisphere hemisphere)
        {
            return MaxAltAtNight(startTime, endTime, interval, lat, lon) > alt;
        }

        /// <summary>
        /// Samples run from startTime up to but not including endTime, one every interval seconds:
        /// 20:00 to 22:00 at 3600 gives 20:00 and 21:00. interval must be positive or the loop
        /// never advances, and a window with startTime at or after endTime gives an empty table.
        /// </summary>
        public Dictionary<System.DateTime, double> AltAtNight(System.DateTime startTime, System.DateTime endTime, double interval, double lat, double lon)
        {
            Dictionary<System.DateTime, double> Return = new Dictionary<System.DateTime, double>();

            for (System.DateTime time = startTime; time < endTime; time = time.AddSeconds(interval))
            {
                double r = AltAtTime(time, lat, lon);
                // The guard keeps Add from throwing if the same time comes up twice.
                if (!Return.Keys.Contains(time))
                    Return.Add(time, r);
            }

            return Return;
        }

        /// <summary>
        /// On an empty window nothing replaces the seed, so the result is double.MaxValue.
        /// </summary>
        public double MinAltAtNight(System.DateTime startTime, System.DateTime endTime, double interval, double lat, double lon)
        {
            double Return = double.MaxValue;
            Dictionary<System.DateTime, double> allAlt = AltAtNight(startTime, endTime, interval, lat, lon);
            foreach (var time in allAlt.Keys)
            {
                double alt = allAlt[time];
                if (alt < Return)
                {
                    Return = alt;
                }
            }
            return Return;
        }

        /// <summary>
        /// On an empty window the result stays double.MinValue, so IsAboveAltAtNight is then false
        /// for any threshold.
        /// </summary>
        public double MaxAltAtNight(System.DateTime startTime, System.DateTime endTime, double interval, double lat, double lon)
        {
            double Return = double.MinValue;
            Dictionary<System.DateTime, double> allAlt = AltAtNight(startTime, endTime, interval, lat, lon);
            foreach (var time in allAlt.Keys)
            {
                double alt = allAlt[time];
                if (alt > Return)
                {
                    Return = alt;
                }
            }
            return Return;
        }

        /// <summary>
        /// "-12:30:00" gives -12 - 30/60 - 0/3600 = -12.5. The string test matters for "-00:30:00":
        /// -0 is not below zero, yet the minutes must still be subtracted, giving -0.5. Two parts
        /// such as "30:00" are read as minutes and seconds with a positive sign, giving 0.5; one
        /// part throws at tmp[1].
        /// </summary>
        public static double DecToD(string value)
        {
            double Return = 0;
            string[] tmp = value.Split(':');
            bool negativeDegrees = false;
            if (tmp.Length == 3)
            {
                Return = NumbersUtil.ConvertToDouble(tmp[0]);
                negativeDegrees = tmp[0].Trim().StartsWith("-");
                tmp = new string[] { tmp[1], tmp[2] };
            }
            int sign = Return < 0 || negativeDegrees ? -1 : 1;
            double min = NumbersUtil.ConvertToDouble(tmp[0]);
            double sec = NumbersUtil.ConvertToDouble(tmp[1]);
            Return = Return + sign * (min / 60.0) + sign * (sec / 3600.0);
            return Return;
        }

        /// <summary>
        /// "-12:30:00" becomes "-12d30m00s"; at least three parts are needed, and any after the
        /// third are dropped.
        /// </summary>
        public static string DecToCCDCiel(string value)
        {
            string[] tmp = value.Split(':');
            string Return = tmp[0] + "d" + tmp[1] + "m" + tmp[2] + "s";
            return Return;
        }

        /// <summary>
        /// One hour of RA is 15 degrees, so a minute is 1/4 and a second 1/240 of a degree:
        /// "10:30:00" gives 150 + 7.5 = 157.5.
        /// </summary>
        public static double RaToD(string value)
        {
            string[] tmp = value.Split(':');
            double Return = NumbersUtil.ConvertToDouble(tmp[0]) * 15.0 + NumbersUtil.ConvertToDouble(tmp[1]) / 4.0 + NumbersUtil.ConvertToDouble(tmp[2]) / 240.0;
            return Return;
        }

        /// <summary>
        /// Gives decimal hours rather than degrees: "10:30:00" gives 10.5.
        /// </summary>
        public static double RAToDForAPT(string value)
        {
            string[] tmp = value.Split(':');
            return NumbersUtil.ConvertToDouble(tmp[0]) + (NumbersUtil.ConvertToDouble(tmp[1]) / 60.0) + (NumbersUtil.ConvertToDouble(tmp[2]) / 3600.0);
        }

        /// <summary>
        /// "10:30:00" becomes "10h30m00s".
        /// </summary>
        public static string RaToCCDCiel(string value)
        {
            string[] tmp = value.Split(':');
            string Return = tmp[0] + "h" + tmp[1] + "m" + tmp[2] + "s";
            return Return;
        }

    }
}
