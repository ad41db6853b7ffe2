/*
 * Holds the GA's input as a string-keyed bag of objects and derives plan timings from it. The
 * timing methods read fixed keys through the indexer and unbox them, so every key must be present,
 * Duration must be a boxed double, SelectedRows a list of grid rows, and the rest boxed ints.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SupernovaPlanGenerator.GA
{
    public class SourceData
    {
        private readonly Dictionary<string, object> _SourceData = new Dictionary<string, object>();

        public object GetData(string key)
        {
            object data = null;
            if (_SourceData.Keys.Contains(key))
            {
                data = _SourceData[key];
            }
            return data;
        }

        public void SetData(string key, object value)
        {
            _SourceData.Remove(key);
            _SourceData.Add(key, value);
        }

        /// <summary>
        /// Exposure 60 times 4 exposures plus overhead 30 gives 270.
        /// </summary>
        public int TargetDuration()
        {
            return (int)_SourceData["Exposure"] * (int)_SourceData["NumberOfExposures"] +
                   (int)_SourceData["ExposureOverhead"];
        }

        public int ProgramDuration()
        {
            return ((List<DataGridViewRow>)_SourceData["SelectedRows"]).Count * TargetDuration();
        }

        public int Buffer()
        {
            return (int)(double)_SourceData["Duration"] - ProgramDuration();
        }

        /// <summary>
        /// Duration 3000, 10 selected rows at 270 and Pause 100 give floor(300 / 100) = 3.
        /// </summary>
        public int NumberOfSlots()
        {
            // Duration is a double, as in Buffer and in Form1's RunGA.
            return (int)System.Math.Floor((double)((double)_SourceData["Duration"] - (double)TargetDuration() * ((List<DataGridViewRow>)_SourceData["SelectedRows"]).Count) / (double)((int)_SourceData["Pause"]));
        }
    }
}
