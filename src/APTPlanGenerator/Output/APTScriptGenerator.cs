using System.Globalization;
using System.Xml;
using SupernovaPlanGenerator.GA;
using SupernovaPlanGenerator.Model;
using SupernovaPlanGenerator;
using APTPlanGenerator.Util;

namespace APTPlanGenerator.Output
{
    /// <summary>
    /// Writes the schedule as an APT plan: for each target a slew row then its exposures, and for
    /// each pause a row that only waits.
    /// </summary>
    class APTScriptGenerator : ScriptGenerator
    {
        public override XmlNode GenerateScript(string planName, XmlDocument xmlDoc, SequenceChromosome data, SourceData sourceData)
        {
            DebugLog.Log("Generating APT plan");
            // A digital camera row carries an ISO where a CCD row carries a binning.
            bool camera = "Camera".Equals(sourceData.GetData("Camera"));
            XmlElement plan = xmlDoc.CreateElement("Plan");
            AddElement(xmlDoc, plan, "Name", planName);
            int order = 1;
            foreach (SlottableItem item in (SlottableItem[])data.Sequence)
            {
                if (item is SkyObject)
                {
                    SkyObject skyObject = (SkyObject)item;
                    string goTo = "#GoTo " + SkyObject.RAToDForAPT(skyObject.RA).ToString(CultureInfo.InvariantCulture) + " " + skyObject.DECDEC.ToString(CultureInfo.InvariantCulture);
                    AddRow(xmlDoc, plan, camera, order++, 0, 1, 0, goTo);
                    AddRow(xmlDoc, plan, camera, order++, (int)sourceData.GetData("Exposure"), (int)sourceData.GetData("NumberOfExposures"), 0, "");
                }
                else if (item is Pause)
                {
                    AddRow(xmlDoc, plan, camera, order++, 0, 1, data.Pause, "");
                }
            }
            DebugLog.Log("APT plan generated");
            return plan;
        }

        private static void AddRow(XmlDocument xmlDoc, XmlElement plan, bool camera, int order, int exposure, int count, int pause, string runCommand)
        {
            XmlElement row = xmlDoc.CreateElement("Exposures");
            AddElement(xmlDoc, row, "Order", order.ToString(CultureInfo.InvariantCulture));
            AddElement(xmlDoc, row, "Exp", exposure.ToString(CultureInfo.InvariantCulture));
            // No ISO is asked for, so the camera keeps its own setting.
            if (camera)
                AddElement(xmlDoc, row, "ISO", "");
            else
                AddElement(xmlDoc, row, "Bin", "1");
            AddElement(xmlDoc, row, "Pause", pause.ToString(CultureInfo.InvariantCulture));
            AddElement(xmlDoc, row, "Count", count.ToString(CultureInfo.InvariantCulture));
            AddElement(xmlDoc, row, "RunCommand", runCommand);
            AddElement(xmlDoc, row, "WaitCommand", "");
            AddElement(xmlDoc, row, "Filter", "");
            AddElement(xmlDoc, row, "FrameType", "Light");
            plan.AppendChild(row);
        }

        private static void AddElement(XmlDocument xmlDoc, XmlElement parent, string name, string value)
        {
            XmlElement element = xmlDoc.CreateElement(name);
            // An empty value stays an empty element, with no text for the indented save to pad.
            if (value.Length > 0)
                element.InnerText = value;
            parent.AppendChild(element);
        }
    }
}
