using System;
using System.IO;

namespace APTPlanGenerator.Util
{
    public static class DebugLog
    {
        private static string _LogFile = "APTPGDebug.log";
        public static string FileName { get => Path.Combine(Path.GetTempPath(), _LogFile); }

        /// <summary>
        /// Appends one timestamped line; like LogError, any IO error is swallowed.
        /// </summary>
        public static void Log(string message)
        {
            try
            {
                File.AppendAllText(FileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + "\n");
            }
            catch (Exception)
            {
                // allow to fail silently
            }
        }
    }
}
