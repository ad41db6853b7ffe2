/*
 * Appends exception reports to a log file in the temp folder. Each entry is a separator line, a
 * local timestamp and the exception chain formatted by Display.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;

namespace APTPlanGenerator.Util
{
    public static class LogError
    {
        private static string _LogFile = "APTPGError.log";
        /// <summary>
        /// Rebuilt from the current temp path on every access.
        /// </summary>
        public static string FileName { get => Path.Combine(Path.GetTempPath(), _LogFile); }
        public static void Log(string message, Exception exc)
        {
            try
            {
                // Any I/O failure is swallowed, as is Display throwing on a null exception, so a
                // call to Log does not throw. Lines already appended stay in the file.
                File.AppendAllText(FileName, "----------\n");
                File.AppendAllText(FileName, DateTime.Now.ToString() + "\n");
                File.AppendAllText(FileName, Display(exc) + "\n");
            }
            catch (Exception)
            {
                // allow to fail silently
            }
        }
        public static string Display(Exception e)
        {
            if (e == null)
                throw new ArgumentNullException("Exception parameter is null");
            StringBuilder builder = new StringBuilder();
            // Walks the InnerException chain from the outermost exception inward. Each level gets
            // its type name, message and stack trace, followed by a blank line.
            for (Exception exception1 = e; exception1 != null; exception1 = exception1.InnerException)
            {
                builder.AppendLine("Exception: " + exception1.GetType().Name);
                builder.AppendLine(exception1.Message ?? "");
                builder.AppendLine(exception1.StackTrace ?? "");
                builder.AppendLine();
            }
            return builder.ToString();
        }
    }
}
