/*
 * Looks up sunrise, sunset and twilight times for a day and a latitude and longitude from a public
 * sunrise-sunset web service. On a cache miss, GetTwilight downloads the JSON answer, deserializes
 * it with Json.NET into ApiResult and SunData, and converts the time strings to DateTime through
 * ToDates before storing the result. Otherwise it serves the stored result. The public getters
 * each read one field of that cached SunDataDates, so the first call for a given place and day
 * blocks on the network.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Text;
using APTPlanGenerator.Util;
using Newtonsoft.Json;

namespace SupernovaPlanGenerator.Model
{
    /// <summary>
    /// Mirrors the results object of the JSON answer, so each property name matches its JSON field
    /// and holds that field's raw text.
    /// </summary>
    internal class SunData
    {
        public string sunrise { get; set; }
        public string sunset { get; set; }
        public string solar_noon { get; set; }
        public string day_length { get; set; }
        public string civil_twilight_begin { get; set; }
        public string civil_twilight_end { get; set; }
        public string nautical_twilight_begin { get; set; }
        public string nautical_twilight_end { get; set; }
        public string astronomical_twilight_begin { get; set; }
        public string astronomical_twilight_end { get; set; }

        /// <summary>
        /// Parses every time field with the en-US culture, so the result does not depend on the
        /// machine's culture; day_length is copied as text. A missing or malformed field makes
        /// DateTime.Parse throw.
        /// </summary>
        public SunDataDates ToDates()
        {
            SunDataDates result = new SunDataDates
            {
                sunrise = DateTime.Parse(sunrise, new CultureInfo("en-US"), DateTimeStyles.None),
                sunset = DateTime.Parse(sunset, new CultureInfo("en-US"), DateTimeStyles.None),
                solar_noon = DateTime.Parse(solar_noon, new CultureInfo("en-US"), DateTimeStyles.None),
                day_length = day_length,
                civil_twilight_begin =
                    DateTime.Parse(civil_twilight_begin, new CultureInfo("en-US"), DateTimeStyles.None),
                civil_twilight_end = DateTime.Parse(civil_twilight_end, new CultureInfo("en-US"), DateTimeStyles.None),
                nautical_twilight_begin =
                    DateTime.Parse(nautical_twilight_begin, new CultureInfo("en-US"), DateTimeStyles.None),
                nautical_twilight_end =
                    DateTime.Parse(nautical_twilight_end, new CultureInfo("en-US"), DateTimeStyles.None),
                astronomical_twilight_begin =
                    DateTime.Parse(astronomical_twilight_begin, new CultureInfo("en-US"), DateTimeStyles.None),
                astronomical_twilight_end =
                    DateTime.Parse(astronomical_twilight_end, new CultureInfo("en-US"), DateTimeStyles.None)
            };

            return result;
        }
    }

    internal class SunDataDates
    {
        public DateTime sunrise { get; set; }
        public DateTime sunset { get; set; }
        public DateTime solar_noon { get; set; }
        public string day_length { get; set; }
        public DateTime civil_twilight_begin { get; set; }
        public DateTime civil_twilight_end { get; set; }
        public DateTime nautical_twilight_begin { get; set; }
        public DateTime nautical_twilight_end { get; set; }
        public DateTime astronomical_twilight_begin { get; set; }
        public DateTime astronomical_twilight_end { get; set; }
    }

    /// <summary>
    /// Top-level shape of the JSON answer; GetTwilight reads only results.
    /// </summary>
    internal class ApiResult
    {
        public SunData results { get; set; }
        public string status { get; set; }
    }

    public class Twilight
    {
        /// <summary>
        /// Static cache keyed by date, latitude and longitude and shared by all callers for the
        /// life of the process, so repeated calls for the same place and day reuse the first
        /// successful answer.
        /// </summary>
        private static Dictionary<string, SunDataDates> _SunData = new Dictionary<string, SunDataDates>();

        /// <summary>
        /// Builds year-month-day without zero padding, so month 3 becomes "3"; the same text serves
        /// as the request's date parameter and as part of the cache key.
        /// </summary>
        private static string ConvertDate(DateTime day)
        {
            return day.Year.ToString() + "-" + day.Month.ToString() + "-" + day.Day.ToString();
        }

        private static SunDataDates GetTwilight(DateTime day, double lat, double lon)
        {
            // The key formats lat and lon with the current culture, while the URL uses the
            // invariant culture; the key only has to match itself, and all three places build it
            // the same way.
            if (!_SunData.Keys.Contains(ConvertDate(day) + "/" + lat.ToString() + "/" + lon.ToString()))
            {
                DebugLog.Log("Loading twilight data");
                string url = "http://api.sunrise-sunset.org/json?lat=" + lat.ToString(CultureInfo.InvariantCulture) +
                             "&lng=" + lon.ToString(CultureInfo.InvariantCulture) + "&date=" + ConvertDate(day) +
                             "&formatted=0";
                // Each cache miss creates a new HttpClient, disposed once the answer is read. Blocks
                // on the async call; a network failure surfaces as an AggregateException from Result.
                byte[] json;
                using (HttpClient httpClient = new HttpClient())
                {
                    json = httpClient.GetByteArrayAsync(url).Result;
                }
                string twilightData = Encoding.UTF8.GetString(json);
                DebugLog.Log("Twilight data: " + twilightData);
                ApiResult results = JsonConvert.DeserializeObject<ApiResult>(twilightData);

                // ToDates runs before Add, so an answer that fails to parse leaves no entry, and
                // the next call fetches again.
                _SunData.Add(ConvertDate(day) + "/" + lat.ToString() + "/" + lon.ToString(), results.results.ToDates());
                DebugLog.Log("Twilight data converted: " + JsonConvert.SerializeObject(results.results.ToDates()));
                DebugLog.Log("Twilight data loaded");
            }

            return _SunData[ConvertDate(day) + "/" + lat.ToString() + "/" + lon.ToString()];
        }

        /// <summary>
        /// Each public getter goes through the cache and returns one field of the parsed answer.
        /// </summary>
        public static DateTime GetSunrise(DateTime day, double lat, double lon)
        {
            var twilight = GetTwilight(day, lat, lon);

            return twilight.sunrise;
        }

        public static DateTime GetSunset(DateTime day, double lat, double lon)
        {
            var twilight = GetTwilight(day, lat, lon);

            return twilight.sunset;
        }

        /// <summary>
        /// Returns the end of astronomical twilight, not civil or nautical twilight.
        /// </summary>
        public static DateTime GetTwilightEnd(DateTime day, double lat, double lon)
        {
            var twilight = GetTwilight(day, lat, lon);

            return twilight.astronomical_twilight_end;
        }

        public static DateTime GetTwilightStart(DateTime day, double lat, double lon)
        {
            var twilight = GetTwilight(day, lat, lon);

            return twilight.astronomical_twilight_begin;
        }
    }
}
