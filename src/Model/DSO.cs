using Newtonsoft.Json;
using APTPlanGenerator.Util;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SupernovaPlanGenerator.Model
{
    public class DSO:SkyObject
    {
        private const string _CatalogueFile = "DSO.json";

        /// <summary>
        /// Reads a JSON array of DSO objects from fileName, or, for null, from the catalogue that
        /// ships in the executable's folder.
        /// </summary>
        public static List<SkyObject> LoadData(string fileName)
        {
            DebugLog.Log("Loading DSO file");

            if (fileName == null)
            {
                fileName = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, _CatalogueFile);
            }
            string res = File.ReadAllText(fileName);

            List<SkyObject> Return = JsonConvert.DeserializeObject<List<DSO>>(res).Cast<SkyObject>().ToList();
            DebugLog.Log("DSO file loaded");

            return Return;
        }
    }

}
