/*
 * Downloads the supernova list as JSON over HTTP, deserializes it with Json.NET into Supernova
 * objects and returns them as SkyObject entries. The call blocks until the download ends, and a
 * failed request or malformed JSON reaches the caller as an exception.
 */
using Newtonsoft.Json;
using APTPlanGenerator.Util;
using System.Collections.Generic;
using System.Text;

namespace SupernovaPlanGenerator.Model
{
    public class Supernova:SkyObject
    {

        public static List<SkyObject> LoadData()
        {
            DebugLog.Log("Loading SN file");

            byte[] data;
            using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
            {
                // Blocking on Result wraps any HTTP failure in an AggregateException.
                data = client.GetByteArrayAsync("http://www.supernova-list.example/SupernovaConverter.php?style=json").Result;
            }
            string res = Encoding.UTF8.GetString(data);

            List<Supernova> ss = JsonConvert.DeserializeObject<List<Supernova>>(res);

            List<SkyObject> Return = new List<SkyObject>();

            // The copy is needed because a List<Supernova> cannot be passed where a
            // List<SkyObject> is expected.
            foreach (Supernova x in ss)
            {
                Return.Add(x);
            }
            DebugLog.Log("SN file loaded");

            return Return;


        }
    }

}
