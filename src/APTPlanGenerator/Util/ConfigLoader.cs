using System.Configuration;
using System.Windows.Forms;

namespace APTPlanGenerator.Util
{
    public static class ConfigLoader
    {
        /// <summary>
        /// Reads the appSettings of the executable's own .config file, the file Form1_FormClosing
        /// writes; a missing key gives defaultValue.
        /// </summary>
        public static string GetConfigValue(string key, string defaultValue)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            KeyValueConfigurationElement setting = configuration.AppSettings.Settings[key];
            return setting == null ? defaultValue : setting.Value;
        }
    }
}
