/*
 * Downloads a remote version file and reports whether its first token differs from the running
 * assembly's version. Only the text before the first space on the first line is compared, as an
 * exact string match, so any difference, older or newer, counts as an update.
 */
using System;
using System.Reflection;
using System.Text;

namespace SupernovaPlanGenerator.Util
{
    public class Upgrade
    {
        private static string URL = "http://download.planupdates.example/version.txt";
        public static bool CheckForUpdade()
        {
            bool UpDate = false;
            string currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            byte[] data;
            using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
            {
                // Blocking on Result wraps a network failure in an AggregateException that reaches
                // the caller.
                data = client.GetByteArrayAsync(URL).Result;
            }
            // A byte-order mark at the start of the file is not part of the version.
            string res = Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
            res = res.Replace("\r", "");
            string[] lines = res.Split('\n');
            lines = lines[0].Split(' ');
            if (!lines[0].Equals(currentVersion))
            {
                UpDate = true;
            }
            return UpDate;
        }

    }

}
