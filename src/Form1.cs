/*
 * Drives the main window. It loads a list of sky objects, filters and sorts them with the
 * observer's settings, and turns the ticked rows into an observing schedule. The Data menu
 * handlers fill _SNData, and LoadSupernovaData then derives the displayed grid from it. That
 * method recomputes altitudes only when the time or location text has changed since its last pass.
 * The three export buttons pack the form values into a SourceData, run the genetic algorithm
 * through RunGA, and write the result into the APT XML config, a CCDCiel file or an SGP file. The
 * initialised and loading flags stop event handlers from starting reloads during startup or during
 * a reload.
 */
using APTPlanGenerator.Output;
using APTPlanGenerator.Util;
using Newtonsoft.Json.Linq;
using SupernovaPlanGenerator.GA;
using SupernovaPlanGenerator.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Policy;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;

namespace SupernovaPlanGenerator
{
    public partial class Form1 : Form
    {
        private const String _Program = "APT Plan Generator by Sam Example";
        private String _Version = "0.0.0";
        /// <summary>
        /// Relative path only; Form1_Load prefixes the local application data folder and then lets
        /// the ConfigFilePath setting replace the whole value.
        /// </summary>
        private String _XMLFile = "\\VirtualStore\\Program Files (x86)\\Astro Photography Tool - APT\\APT.xml";
        /// <summary>
        /// Full list as returned by the last Data menu load, null before any load.
        /// LoadSupernovaData never shrinks it; it filters a copy but writes MinAlt and MaxAlt into
        /// these same objects.
        /// </summary>
        private List<SkyObject> _SNData = null;
        /// <summary>
        /// Set to "SN" by the supernova loader and to "DSO" by both other loaders; AdjustColumns
        /// uses it to choose which columns to hide.
        /// </summary>
        private String _DataType = "";
        /// <summary>
        /// Only checked in buttonGenerate_Click after the user confirms, where passing it shows an
        /// alert and the plan is still written.
        /// </summary>
        private DateTime _ExpiryDate = new DateTime(2099, 1, 1);
        /// <summary>
        /// CCDCiel list template whose #...# placeholders are filled in
        /// buttonObservationList_Click; String.Replace returns new strings, so this field keeps its
        /// placeholders between runs.
        /// </summary>
        private String _CCDCielPlan = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n" +
"<CONFIG Version = \"4\" ListName=\"#PLANNAME#\" TargetNum=\"#NBTARGETS#\" RepeatCount=\"1\">\r\n" +
"<Startup SeqStop = \"True\" SeqStart=\"True\" SeqStopAt=\"#STOPTIME#\" SeqStartAt=\"#STARTTIME#\" SeqStopTwilight=\"False\" SeqStartTwilight=\"False\"/>\r\n" +
"<Termination Park = \"True\" EndScript=\"\" RunScript=\"False\" WarmCamera=\"False\" ErrorScript=\"\" StopTracking=\"False\" ErrorRunScript=\"False\"/>\r\n" +
"<Targets>\r\n" +
"#TARGETS#\r\n" +
"</Targets>\r\n" +
"</CONFIG>";
        /// <summary>
        /// One CCDCiel target line; #NB# is numbered from 1 and counts only sky objects. The
        /// exposure plan attribute is fixed text and is not taken from the exposure fields.
        /// </summary>
        private String _CCDCielTarget = "    <Target#NB# PA=\"-\" RA=\"#RA#\" Dec=\"#DEC#\" Path=\"\" Plan=\"6x300s\" Skip=\"False\" Delay=\"1\" EndSet=\"True\" EndTime=\"\" Preview=\"False\" FlatBinX=\"0\" FlatBinY=\"0\" FlatGain=\"0\" DarkNight=\"False\" FlatCount=\"0\" StartRise=\"True\" StartTime=\"\" ObjectName=\"#OBJECTNAME#\" FlatFilters=\"\" RepeatCount=\"1\" UpdateCoord=\"False\" PreviewExposure=\"1\" InplaceAutofocus=\"False\" AstrometryPointing=\"True\" />";
        /// <summary>
        /// SGP wrapper; #TARGETS# receives the concatenated object blocks built in button1_Click.
        /// </summary>
        private String _SGPPlan = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
            "<root>"+
            "#TARGETS#" +
            "</root>";
        /// <summary>
        /// One SGP object; the escaped name fills both name and id, and RA and Dec are written as
        /// decimal numbers.
        /// </summary>
        private String _SGPTarget = "<object>\n" +
            "<name>#OBJECTNAME#</name>\n" +
            "<dec>#DEC#</dec>\n" +
            "<ra>#RA#</ra>\n" +
            "<id>#OBJECTNAME#</id>\n" +
            "</object>\n";

        /// <summary>
        /// Text of the fields used for the last altitude pass. LoadSupernovaData compares the
        /// current text with these to skip recomputation, and each loader blanks them so a new list
        /// always gets fresh altitudes.
        /// </summary>
        private String _OldRefTime = "";
        private String _OldEndTime = "";
        private String _OldLat = "";
        private String _OldLon = "";
        private String _OldPause = "";
        private String _OldMinAlt = "";
        /// <summary>
        /// Becomes true only at the end of Form1_Load; until then every reload handler returns at
        /// once, so the values Form1_Load puts into the controls do not each trigger a reload.
        /// </summary>
        private Boolean initialised = false;
        /// <summary>
        /// True while LoadSupernovaData runs. Events raised during it, for example through
        /// Application.DoEvents or when Export ticks are restored, see this and return, so reloads
        /// never nest.
        /// </summary>
        private Boolean loading = false;
        /// <summary>
        /// Kept as text and parsed with int.Parse at each export, so a non-integer setting makes
        /// the export fail into its catch block.
        /// </summary>
        private String _ExposureOverhead = "";

        /// <summary>
        /// Creates a separate ToolTip for each control; ShowAlways makes the tips appear even when
        /// the form is not the active window.
        /// </summary>
        public Form1()
        {
            DebugLog.Log("Initialising form");
            InitializeComponent();
            ToolTip toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(textBoxConfigFile, "Path to APT's XML configuration file");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(radioButtonCamera, "Select if you're using a digital camera (e.g. Canon)");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(radioButtonCCD, "Select if you're using a CCD camera (e.g. ZWO, QHY)");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(textBoxLat, "Latitude of the observer in degrees");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(textBoxLon, "Longitude of the observer in degrees");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(textBoxRefTime, "Date/time at which you will start running the plan");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(textBoxMinAlt, "Minimum altitude in degrees at which targets are acceptable");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(textBoxMaxMag, "Maximum magnitude for acceptable targets");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(textBoxExposure, "Time in seconds for a single exposure");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(textBoxNbExposures, "Number of exposures for each target");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(comboBoxSort, "What field to sort on in the table");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(comboBoxOrder, "Order in which to sort (ascending/descending)");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(radioButtonNorth, "Hemisphere of the observer");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(radioButtonSouth, "Hemisphere of the observer");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(buttonReset, "Reset target selection");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(buttonReload, "Reloads the data. Click when you modify search parameters");
            toolTip1 = new ToolTip();
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(buttonGenerate, "Sends the selection to the GA for scheduling");

            DebugLog.Log("Form initialised");
        }

        /// <summary>
        /// Load order matters: values are pushed into controls first, and initialised is set only
        /// at the end, so the change events fired by those assignments do nothing.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            DebugLog.Log("Loading form");
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            // The title shows the file version of the executable, not the assembly version that
            // AboutBox shows.
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(executingAssembly.Location);
            _Version = fvi.FileVersion;
            if (SupernovaPlanGenerator.Util.Upgrade.CheckForUpdade())
            {
                DialogResult dr = MessageBox.Show("A new version of APT Plan Generator is available. Visit http://www.astro-planner.example", "Upgrade!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            UpdateStatus("Initialising data...");
            Text = "APT Plan Generator by Sam Example v" + _Version;
            // The path becomes absolute here, and the next line keeps it only as the fallback for
            // a stored ConfigFilePath.
            _XMLFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + _XMLFile;
            _XMLFile = ConfigLoader.GetConfigValue("ConfigFilePath", _XMLFile);
            textBoxConfigFile.Text = _XMLFile;
            _ExposureOverhead = ConfigLoader.GetConfigValue("ExposureOverhead", "60");
            // Setting these raises SelectedValueChanged, and setting the text boxes below raises
            // TextChanged; both return early because initialised is still false.
            comboBoxSort.SelectedItem = ConfigLoader.GetConfigValue("Order", "DEC");
            comboBoxOrder.SelectedItem = ConfigLoader.GetConfigValue("OrderDirection", "Asc");
            // Any stored value other than exactly "Camera" selects CCD; likewise any Hemisphere
            // value other than "North" selects South.
            if (ConfigLoader.GetConfigValue("CameraCCD", "Camera").Equals("Camera"))
                radioButtonCamera.Select();
            else
            {
                radioButtonCCD.Select();
            }
            textBoxLat.Text = ConfigLoader.GetConfigValue("Latitude", "");
            textBoxLon.Text = ConfigLoader.GetConfigValue("Longitude", "");
            // With no stored value, the reference time is the current time of day. It is later
            // parsed with the current culture, so it means that time on the current day.
            textBoxRefTime.Text = ConfigLoader.GetConfigValue("ReferenceTime", DateTime.Now.ToLongTimeString());
            textBoxMinAlt.Text = ConfigLoader.GetConfigValue("MinAlt", "");
            textBoxMaxMag.Text = ConfigLoader.GetConfigValue("MaxMag", "");
            textBoxExposure.Text = ConfigLoader.GetConfigValue("ExposureDuration", "300");
            textBoxNbExposures.Text = ConfigLoader.GetConfigValue("NumberOfExposures", "6");
            if (ConfigLoader.GetConfigValue("Hemisphere", "North").Equals("North"))
                radioButtonNorth.Select();
            else
            {
                radioButtonSouth.Select();
            }

            textBoxPlanName.Text = "APT plan " + DateTime.Now.ToShortDateString();

            UpdateStatus("Data initialised.");
            // Only from here on do text, radio and combo changes reload the list.
            initialised = true;
            DebugLog.Log("Form loaded");
        }

        private void buttonReload_Click(object sender, EventArgs e)
        {
            DebugLog.Log("Reloading");
            LoadSupernovaData();
        }

        /// <summary>
        /// Adds a step and caps the sum at 100, the ProgressBar's default maximum, because rounding
        /// of per-object steps can overshoot; for example 98 + 5 gives 100, not 103.
        /// </summary>
        private double increaseCounter(double counter, double by)
        {
            counter += by;
            if (counter > 100.0)
            {
                counter = 100.0;
            }
            return counter;
        }

        /// <summary>
        /// Rebuilds the grid from _SNData in three weighted stages of roughly 33 progress each: an
        /// altitude pass, then filtering by altitude and magnitude, then sorting and binding. It
        /// does nothing before Form1_Load has finished or while a reload is running. When _SNData
        /// is null, only the status text and the progress bar change.
        /// </summary>
        private void LoadSupernovaData()
        {
            if (!initialised)
                return;
            if (loading)
                return;
            DebugLog.Log("Loading data");
            try
            {
                loading = true;
                Cursor = Cursors.WaitCursor;
                progressBar1.Value = 0;
                progressBar1.Visible = true;
                // Lets the wait cursor and progress bar paint before the long work on the UI
                // thread. Events delivered here reach handlers that see loading set and return.
                Application.DoEvents();

                UpdateStatus("Generating list data...");
                // Read once and used only by the altitude filter below.
                Hemisphere hemisphere = radioButtonNorth.Checked ? Hemisphere.North : Hemisphere.South;

                // Save selected rows

                List<String> selectedNames = GetSelectedRows().Select(x => x.Cells["Name"].Value.ToString()).ToList();

                // The ticked names were captured above because setting DataSource below rebuilds
                // every row, which drops values in the unbound Export column; the ticks are put
                // back by name at the end.
                if (_SNData != null)
                {
                    DebugLog.Log("Data exists");

                    // Each pass over the list adds about 33 in total; for example 300 objects give
                    // 0.11 per object. With an empty list the step is infinite, but then no loop
                    // runs.
                    double progressStep = 33.0 / _SNData.Count;

                    // New list, same objects: altitude values written through _SNData are visible
                    // in this copy.
                    List<SkyObject> snData = new List<SkyObject>(_SNData);

                    DateTime referenceTime = DateTime.Now;
                    DateTime endTime = DateTime.Now;
                    if (!String.IsNullOrEmpty(textBoxRefTime.Text))
                    {
                        // Parsed with the current culture; text that does not parse throws
                        // FormatException, which the catch below reports in a dialog.
                        referenceTime = DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
                    }
                    String text;
                    if (!String.IsNullOrEmpty(textBoxLat.Text) && !String.IsNullOrEmpty(textBoxLon.Text))
                    {
                        if (!textBoxRefTime.Text.Equals(_OldRefTime) || textBoxEndTime.Text.Equals(_OldEndTime) || !textBoxLat.Text.Equals(_OldLat) || !textBoxLon.Text.Equals(_OldLon))
                        {
                            DebugLog.Log("Getting sunset/sunrise");
                            double lat = NumbersUtil.ConvertToDouble(textBoxLat.Text);
                            double lon = NumbersUtil.ConvertToDouble(textBoxLon.Text);
                            // Each label shows date plus long time, so when the End time box is
                            // empty its text can be copied there and parsed back as a DateTime.
                            labelNightStart.Text = SupernovaPlanGenerator.Model.Sun.GetSunset(referenceTime, lat, lon).ToShortDateString() + " " + SupernovaPlanGenerator.Model.Sun.GetSunset(referenceTime, lat, lon).ToLongTimeString();
                            labelNightStop.Text = SupernovaPlanGenerator.Model.Sun.GetSunrise(referenceTime, lat, lon).ToShortDateString() + " " + SupernovaPlanGenerator.Model.Sun.GetSunrise(referenceTime, lat, lon).ToLongTimeString();
                        }
                    }
                    // An empty End time box is filled from the night-stop label. If latitude or
                    // longitude is missing, that label may still be empty, and endTime then stays
                    // at the current time.
                    if (String.IsNullOrEmpty(textBoxEndTime.Text))
                    {
                        textBoxEndTime.Text = labelNightStop.Text;
                    }
                    if (!String.IsNullOrEmpty(textBoxEndTime.Text))
                    {
                        endTime = DateTime.Parse(textBoxEndTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
                    }
                    // All six fields must be filled for altitude work; otherwise the else branch
                    // keeps every object unfiltered.
                    if (!String.IsNullOrEmpty(textBoxMinAlt.Text) && !String.IsNullOrEmpty(textBoxLat.Text) && !String.IsNullOrEmpty(textBoxLon.Text) && !String.IsNullOrEmpty(textBoxRefTime.Text) && !String.IsNullOrEmpty(textBoxExposure.Text) && !String.IsNullOrEmpty(textBoxEndTime.Text))
                    {
                        // The altitude pass is skipped when the reference time, location and end
                        // time text all match the last completed pass, which saves a full
                        // recomputation when only sorting or magnitude changed.
                        if (!textBoxRefTime.Text.Equals(_OldRefTime) || !textBoxLat.Text.Equals(_OldLat) || !textBoxLon.Text.Equals(_OldLon) || !textBoxEndTime.Text.Equals(_OldEndTime))
                        {
                            DebugLog.Log("Checking objects' altitude");
                            double progress = progressBar1.Value;
                            // Runs over the whole _SNData, not the filtered copy, so every object
                            // carries current MinAlt and MaxAlt values for display and sorting.
                            foreach (SkyObject skyObject in _SNData)
                            {
                                skyObject.MinAlt = skyObject.MinAltAtNight(referenceTime, endTime, 60.0, NumbersUtil.ConvertToDouble(textBoxLat.Text), NumbersUtil.ConvertToDouble(textBoxLon.Text));
                                skyObject.MaxAlt = skyObject.MaxAltAtNight(referenceTime, endTime, 60.0, NumbersUtil.ConvertToDouble(textBoxLat.Text), NumbersUtil.ConvertToDouble(textBoxLon.Text));
                                progress = increaseCounter(progress, progressStep);
                                progressBar1.Value = (int)progress;
                            }
                            DebugLog.Log("Objects' altitude loaded");
                            // The cache is updated only after every object is processed; if a call
                            // throws midway, the old text stays and the next reload recomputes.
                            _OldRefTime = textBoxRefTime.Text;
                            _OldEndTime = textBoxEndTime.Text;
                            _OldLat = textBoxLat.Text;
                            _OldLon = textBoxLon.Text;
                        }
                        if (!textBoxRefTime.Text.Equals(_OldRefTime) || !textBoxEndTime.Text.Equals(_OldEndTime) || !textBoxLat.Text.Equals(_OldLat) || !textBoxLon.Text.Equals(_OldLon) || !textBoxMinAlt.Text.Equals(_OldMinAlt))
                        {
                            DebugLog.Log("Filtering objects' altitude");
                            List<SkyObject> newSNData = new List<SkyObject>();
                            double progress = progressBar1.Value;
                            // Filtering always starts from snData, the full copy, so raising or
                            // lowering Min Alt both take effect without reloading the data.
                            foreach (SkyObject skyObject in snData)
                            {
                                // Keeps an object when it rises above the minimum altitude within
                                // the night window, whichever hemisphere is chosen.
                                if (skyObject.IsAboveAltAtNight(referenceTime, endTime, 60.0, NumbersUtil.ConvertToDouble(textBoxLat.Text), NumbersUtil.ConvertToDouble(textBoxLon.Text), NumbersUtil.ConvertToDouble(textBoxMinAlt.Text), hemisphere))
                                {
                                    newSNData.Add(skyObject);
                                }
                                progress = increaseCounter(progress, progressStep);
                                progressBar1.Value = (int)progress;
                            }
                            DebugLog.Log("Objects' altitude filtered");
                            snData = newSNData;
                        }
                    }
                    else
                    {
                        DebugLog.Log("Loading all objects since no min/max filters are provided");
                        double progress = progressBar1.Value;
                        // Nothing was filtered, so all objects are copied, and each one advances
                        // the bar by two steps to cover both skipped thirds.
                        snData = new List<SkyObject>();
                        foreach (SkyObject skyObject in _SNData)
                        {
                            snData.Add(skyObject);
                            progress = increaseCounter(progress, progressStep * 2.0);
                            progressBar1.Value = (int)progress;
                        }
                        DebugLog.Log("All objects loaded");
                    }
                    // Integer arithmetic: 100 / 3 is 33, times 2 gives 66. This snaps the bar to
                    // two thirds whatever the loops reached.
                    progressBar1.Value = 100 / 3 * 2;

                    // Max Mag filter
                    if (!String.IsNullOrEmpty(textBoxMaxMag.Text))
                    {
                        DebugLog.Log("Checking objects' magnitude");
                        List<SkyObject> newSNData = new List<SkyObject>();
                        double progress = progressBar1.Value;
                        foreach (SkyObject skyObject in snData)
                        {
                            // Keeps objects whose latest magnitude, with any asterisk removed, is
                            // strictly below the limit. For example, a limit of 15 keeps "14.2*"
                            // (read as 14.2) and drops 15.0. A larger magnitude number means a
                            // fainter object, so this keeps the brighter ones.
                            if (NumbersUtil.ConvertToDouble(textBoxMaxMag.Text) > NumbersUtil.ConvertToDouble(skyObject.LatestMag.Replace("*", "")))
                            {
                                newSNData.Add(skyObject);
                            }
                            progress = increaseCounter(progress, progressStep);
                            progressBar1.Value = (int)progress;
                        }
                        DebugLog.Log("Objects' magnitude filtered");
                        snData = newSNData;
                    }
                    // 99 leaves the final step to the status update after binding.
                    progressBar1.Value = 100 - 1;

                    // Sort numeric columns
                    DebugLog.Log("Sorting objects");
                    // "desc" only when an order is selected and it is not "Asc"; with nothing
                    // selected the list is sorted ascending.
                    text = !(comboBoxOrder.SelectedItem != null && !comboBoxOrder.SelectedItem.Equals("Asc")) ? "asc" : "desc";
                    // Setting the item here raises SelectedValueChanged, which returns at once
                    // because loading is set.
                    if (comboBoxSort.SelectedItem == null)
                        comboBoxSort.SelectedItem = "Name";
                    if (_SNData.Count > 0)
                    {
                        // Looks up the sort property on the first object of _SNData. First throws
                        // when no property has that exact name, and the catch below reports it.
                        // The property type selects a typed key, so numbers sort numerically: 9.5
                        // before 10.2, where string order would put "10.2" first.
                        PropertyInfo prop1 = _SNData.ElementAt(0).GetType().GetProperties().First(x => x.Name.Equals(comboBoxSort.SelectedItem.ToString()));
                        if (prop1.PropertyType.Name.Equals("Double"))
                        {
                            snData = text.Equals("desc") ? snData.OrderByDescending(x => GetPropertyValue<double>(x, comboBoxSort.SelectedItem.ToString())).ToList() : snData.OrderBy(x => GetPropertyValue<double>(x, comboBoxSort.SelectedItem.ToString())).ToList();
                        }
                        else if (prop1.PropertyType.Name.Equals("Int32"))
                        {
                            snData = text.Equals("desc") ? snData.OrderByDescending(x => GetPropertyValue<int>(x, comboBoxSort.SelectedItem.ToString())).ToList() : snData.OrderBy(x => GetPropertyValue<int>(x, comboBoxSort.SelectedItem.ToString())).ToList();
                        }
                        else
                        {
                            snData = text.Equals("desc") ? snData.OrderByDescending(x => GetPropertyValue<String>(x, comboBoxSort.SelectedItem.ToString())).ToList() : snData.OrderBy(x => GetPropertyValue<String>(x, comboBoxSort.SelectedItem.ToString())).ToList();
                        }
                    }
                    // With the grid's default automatic column generation, this creates one column
                    // per public SkyObject property, named after it; the designer's frozen Export
                    // column stays in place.
                    dataGridSupernova.DataSource = snData;

                    foreach (DataGridViewColumn dataGridViewColumn in dataGridSupernova.Columns)
                    {
                        dataGridViewColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                    DebugLog.Log("Objects sorted");

                    //selected rows

                    DebugLog.Log("Selecting objects");
                    foreach (DataGridViewRow row in dataGridSupernova.Rows)
                    {
                        // Rows are matched by the Name cell, so two objects with the same name are
                        // ticked together. Each assignment raises CellValueChanged, which returns
                        // early while loading.
                        if (selectedNames.Contains(row.Cells["Name"].Value.ToString()))
                        {
                            row.Cells["Export"].Value = true;
                        }
                    }
                    DebugLog.Log("Objects selected");
                }
                UpdateStatus("List data generated");
                progressBar1.Value = 100;
                UpdateStatus("Data loaded.");
            }
            catch (Exception ex)
            {
                // Any failure in the steps above lands here; the finally block still hides the
                // bar, clears loading and restores the cursor, so later events can reload again.
                LogError.Log("Error generating list", ex);
                MessageBox.Show("Unexpected error. A full stack trace is in " + LogError.FileName, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                progressBar1.Visible = false;
                loading = false;
                Cursor = Cursors.Default;
                DebugLog.Log("Data loaded");
            }
        }

        // Fetch a property from an object by name
        public static T GetPropertyValue<T>(object obj, string propName)
        {
            // Reads a public instance property by exact name. GetProperty returns null for an
            // unknown name, so the call then throws. The cast must match the boxed type exactly;
            // for example, an int property read as double throws InvalidCastException.
            return (T)obj.GetType().GetProperty(propName).GetValue(obj, null);
        }

        /// <summary>
        /// Refills the sort list with the SkyObject property names whose grid column is visible, so
        /// it has to run after binding and AdjustColumns. Clearing the items also clears the chosen
        /// sort field, and LoadSupernovaData falls back to Name when none is selected.
        /// </summary>
        private void AddSortFields()
        {
            if (_SNData != null)
            {
                if (_SNData.Count > 0)
                {
                    SkyObject snObj = _SNData.ElementAt(0);
                    PropertyInfo[] properties = snObj.GetType().GetProperties();
                    comboBoxSort.Items.Clear();
                    foreach (PropertyInfo prop in properties)
                    {
                        if (dataGridSupernova.Columns[prop.Name].Visible)
                            comboBoxSort.Items.Add(prop.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Makes every column visible, then hides the set that does not apply to the current
        /// _DataType. Every name used below must exist as a column after binding, or indexing
        /// returns no column and setting Visible throws.
        /// </summary>
        private void AdjustColumns()
        {
            DebugLog.Log("Adjusting columns");
            // Iterates over a copied array rather than over the live column collection.
            DataGridViewColumn[] columns = new DataGridViewColumn[dataGridSupernova.Columns.Count];
            dataGridSupernova.Columns.CopyTo(columns, 0);

            foreach (DataGridViewColumn column in columns)
            {
                // Shows the columns we want to see.
                column.Visible = true;
            }

            // Remove the columns we don't want to see.
            if (_DataType.Equals("SN"))
            {
                // Supernova lists hide DECDEC, MinMag and the size, brightness and description
                // columns.
                dataGridSupernova.Columns["DECDEC"].Visible = false;
                dataGridSupernova.Columns["MinMag"].Visible = false;
                dataGridSupernova.Columns["SurfaceBrightness"].Visible = false;
                dataGridSupernova.Columns["SizeMax"].Visible = false;
                dataGridSupernova.Columns["SizeMin"].Visible = false;
                dataGridSupernova.Columns["Description"].Visible = false;
            }
            else
            {
                // Every other data type hides DECDEC, MinMag and the supernova-specific columns
                // such as host galaxy, offset, redshift and discovery details.
                dataGridSupernova.Columns["DECDEC"].Visible = false;
                dataGridSupernova.Columns["MinMag"].Visible = false;
                dataGridSupernova.Columns["HostGalaxy"].Visible = false;
                dataGridSupernova.Columns["Offset"].Visible = false;
                dataGridSupernova.Columns["LastObserved"].Visible = false;
                dataGridSupernova.Columns["SpectroType"].Visible = false;
                dataGridSupernova.Columns["z"].Visible = false;
                dataGridSupernova.Columns["MaxMag"].Visible = false;
                dataGridSupernova.Columns["MaxMagDate"].Visible = false;
                dataGridSupernova.Columns["FirstObserved"].Visible = false;
                dataGridSupernova.Columns["Discoverer"].Visible = false;
            }
            DebugLog.Log("Columns adjusted");
        }

        /// <summary>
        /// Schedules the ticked rows and returns the best sequence, or null. Null comes back, after
        /// a dialog, when nothing is ticked, when the program does not fit the Duration, or when
        /// building the gene pool times out. Callers must fill sourceData with every key first,
        /// because sizes and durations are read from it before anything else happens.
        /// </summary>
        private SequenceChromosome RunGA(SourceData sourceData)
        {
            DebugLog.Log("Running GA");
            List<DataGridViewRow> selectedRows = GetSelectedRows();
            if (selectedRows.Count == 0)
            {
                MessageBox.Show("Nothing selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            DebugLog.Log("Generating genepool");
            UpdateStatus("Generating gene pool...");
            DateTime refTime = DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
            DateTime endTime = Sun.GetSunrise(refTime, NumbersUtil.ConvertToDouble(textBoxLat.Text), NumbersUtil.ConvertToDouble(textBoxLon.Text));
            if (!String.IsNullOrEmpty(textBoxEndTime.Text))
            {
                endTime = DateTime.Parse(textBoxEndTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
            }
            // An unboxing cast: callers must store Duration as a double, as all three export
            // handlers do; an int would throw here.
            Double duration = (double)sourceData.GetData("Duration");
            int targetDuration = sourceData.TargetDuration();
            int programDuration = sourceData.ProgramDuration();
            // Rejects the request before any generation when ProgramDuration exceeds the available
            // seconds.
            if (duration < programDuration)
            {
                MessageBox.Show("The requested sequence doesn't fit in the allotted time", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }

            int nbSlots = sourceData.NumberOfSlots();

            // Step 1: generate genepool
            DateTime timeout = DateTime.Now;
            List<SequenceChromosome> genePool = new List<SequenceChromosome>();
            int nbGenePool = 0;
            // Keeps drawing random chromosomes until 500 valid ones exist or two minutes pass.
            // Invalid chromosomes are dropped without counting. Each must place every ticked
            // target, because NumberOfTargets is the ticked-row count.
            while (nbGenePool < 500 && (DateTime.Now - timeout) < TimeSpan.FromMinutes(2))
            {
                List<DataGridViewRow> selectedRows2 = GetSelectedRows();
                SequenceChromosome seq = new SequenceChromosome(nbSlots);
                seq.NumberOfTargets = selectedRows.Count;   // We want to schedule ALL targets
                seq.Generate(sourceData, true);
                if (seq.Valid())
                {
                    genePool.Add(seq);
                    nbGenePool++;
                }
            }
            // Checked after the loop, so a run that ends because of the two-minute limit returns
            // null even if it had collected hundreds of valid chromosomes.
            if (DateTime.Now - timeout >= TimeSpan.FromMinutes(2))
            {
                UpdateStatus("Gene pool generation timed out.");
                MessageBox.Show("Gene pool generation timed out.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            DebugLog.Log("Genepool generated");
            UpdateStatus("Gene pool generated.");

            // Step 2: run GA
            UpdateStatus("Running GA...");
            DebugLog.Log("GA running");
            // UpdateStatus is handed over as the callback so the GA can report progress in the
            // status label while it runs on the UI thread.
            GAManager<SequenceChromosome> ga = new GAManager<SequenceChromosome>(new GAManager<SequenceChromosome>.StatusCallBack(UpdateStatus));

            // The target score equals the number of slots in the sequence.
            ga.TargetScore = nbSlots;
            ga.GenePool(genePool);
            ga.SourceData(sourceData);

            SequenceChromosome newSequence = ga.Cycle();

            UpdateStatus("GA finished.");
            DebugLog.Log("GA run");
            return newSequence;
        }

        // Generates plan
        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            // Builds a schedule and appends it as a new light plan to the APT XML config. Steps:
            // compute the available seconds, pack the form values into SourceData, run RunGA, ask
            // for confirmation, then load, extend and save the XML file. Any exception, including
            // unparsable text in the number or date fields, is logged and shown in a dialog.
            DebugLog.Log("APT generation");
            try
            {
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                // Calculate duration
                List<DataGridViewRow> selectedRows = GetSelectedRows();

                DateTime refTime = DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
                // Sunrise after the reference time is the default end; a filled End time box
                // replaces it.
                DateTime endTime = Sun.GetSunrise(refTime, NumbersUtil.ConvertToDouble(textBoxLat.Text), NumbersUtil.ConvertToDouble(textBoxLon.Text));
                if (!String.IsNullOrEmpty(textBoxEndTime.Text))
                {
                    endTime = DateTime.Parse(textBoxEndTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
                }
                // Available seconds minus the Dawn setting. For example, 21:00 to 05:00 the next
                // day gives 28800, and a Dawn value of 1800 leaves 27000.
                Double duration = (endTime - refTime).TotalSeconds;
                duration -= (int.Parse(ConfigLoader.GetConfigValue("Dawn", "0")));

                // Run GA
                SourceData sourceData = new SourceData();
                // Value types matter here: RunGA unboxes Duration as a double, so it must be
                // stored as one.
                sourceData.SetData("Latitude", NumbersUtil.ConvertToDouble(textBoxLat.Text));
                sourceData.SetData("Longitude", NumbersUtil.ConvertToDouble(textBoxLon.Text));
                sourceData.SetData("RefTime", DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None));
                sourceData.SetData("MinAlt", NumbersUtil.ConvertToDouble(textBoxMinAlt.Text));
                sourceData.SetData("Exposure", int.Parse(textBoxExposure.Text));
                sourceData.SetData("NumberOfExposures", int.Parse(textBoxNbExposures.Text));
                // The ExposureOverhead setting as Form1_Load read it, 60 when the key is missing.
                sourceData.SetData("ExposureOverhead", int.Parse(_ExposureOverhead));
                // The GA receives the whole list plus the ticked grid rows, not only the ticked
                // objects.
                sourceData.SetData("SNData", _SNData);
                sourceData.SetData("SelectedRows", selectedRows);
                sourceData.SetData("Duration", duration);
                sourceData.SetData("Pause", 60); // Default 1 hour
                sourceData.SetData("Hemisphere", radioButtonNorth.Checked ? Hemisphere.North : Hemisphere.South);
                if (radioButtonCamera.Checked)
                    sourceData.SetData("Camera", "Camera");
                else
                    sourceData.SetData("Camera", "CCD");

                // A null result has already shown its own reason inside RunGA; the warning below
                // follows it.
                SequenceChromosome newSequence = RunGA(sourceData);

                Cursor = Cursors.Default;

                if (newSequence == null)
                {
                    DialogResult dr = MessageBox.Show("No sequence matches the requirements", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DialogResult dr = MessageBox.Show("Are you sure you want to add this plan to your APT config:\n" + newSequence.Display(), "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.OK)
                    {
                        // Check exipry
                        if (DateTime.Now > _ExpiryDate)
                        {
                            MessageBox.Show("This Beta version is old. Please download a new version: ", "Alert!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        UpdateStatus("Generating sequence...");
                        DebugLog.Log("Generating sequence");
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        // Reads the path again from the box, so a file typed in or picked after
                        // startup is the one written.
                        _XMLFile = textBoxConfigFile.Text;
                        if (selectedRows.Count > 0)
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.Load(_XMLFile);

                            String planName = "SN Hunt";
                            if (textBoxPlanName.Text != null)
                            {
                                planName = textBoxPlanName.Text;
                            }
                            // The generated plan node is appended under the list chosen by
                            // PickPlanPath, and the file is saved only after that. If the path is
                            // missing from the document, SelectSingleNode returns null, the append
                            // throws, and the file is left unchanged.
                            XmlNode oldPlanNode = new APTScriptGenerator().GenerateScript(planName, doc, newSequence, sourceData);
                            XmlElement planList = (XmlElement)doc.SelectSingleNode(PickPlanPath());
                            planList.AppendChild(oldPlanNode);
                            doc.Save(_XMLFile);
                            dr = MessageBox.Show("Your APT config has been updated", "Done!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        DebugLog.Log("Sequence generated");
                        UpdateStatus("Sequence generated.");
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError.Log("Error generating plan", ex);
                MessageBox.Show("Unexpected error. A full stack trace is in " + LogError.FileName, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            DebugLog.Log("APT generated");
        }

        // Triggered when column is sorted
        private void comboBoxSort_SelectedValueChanged(object sender, EventArgs e)
        {
            // Same guard as every reload handler: ignore changes during startup and during a
            // running reload.
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        private void comboBoxOrder_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        /// <summary>
        /// Returns the grid rows whose Export cell holds true. A cell that was never touched holds
        /// null and counts as unticked. Boolean.Parse reads the value's "True" or "False" text.
        /// </summary>
        private List<DataGridViewRow> GetSelectedRows()
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();

            foreach (DataGridViewRow row in dataGridSupernova.Rows)
            {
                if (row.Cells["Export"].Value != null && Boolean.Parse(row.Cells["Export"].Value.ToString()))
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// CCD selection writes to the CCD light-plan list; otherwise the plan goes to the camera
        /// light-plan list.
        /// </summary>
        private String PickPlanPath()
        {
            if (radioButtonCCD.Checked)
            {
                return "/APT/CCDPlans/CCDLightPlans";
            }
            return "/APT/Plans/LightPlans";
        }

        private void buttonLoadConfig_Click(object sender, EventArgs e)
        {
            // Only an OK result changes the path; a cancelled dialog keeps the current text.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxConfigFile.Text = openFileDialog1.FileName;
            }
        }

        // Save the parameters when closing the app
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Each key is removed and then added, so the saved setting holds just the current
            // value. Pause is removed and not written back, and ExposureOverhead is not written
            // here at all. A failure is logged and shown, and the form still closes.
            DebugLog.Log("Form closing");
            try
            {
                Configuration configuration = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                configuration.AppSettings.Settings.Remove("ConfigFilePath");
                configuration.AppSettings.Settings.Add("ConfigFilePath", textBoxConfigFile.Text);
                configuration.AppSettings.Settings.Remove("Order");
                configuration.AppSettings.Settings.Add("Order", comboBoxSort.Text);
                configuration.AppSettings.Settings.Remove("OrderDirection");
                configuration.AppSettings.Settings.Add("OrderDirection", comboBoxOrder.Text);
                if (radioButtonCamera.Checked)
                {
                    configuration.AppSettings.Settings.Remove("CameraCCD");
                    configuration.AppSettings.Settings.Add("CameraCCD", "Camera");
                }
                else
                {
                    configuration.AppSettings.Settings.Remove("CameraCCD");
                    configuration.AppSettings.Settings.Add("CameraCCD", "CCD");
                }
                configuration.AppSettings.Settings.Remove("Latitude");
                configuration.AppSettings.Settings.Add("Latitude", textBoxLat.Text);
                configuration.AppSettings.Settings.Remove("Longitude");
                configuration.AppSettings.Settings.Add("Longitude", textBoxLon.Text);
                configuration.AppSettings.Settings.Remove("ReferenceTime");
                configuration.AppSettings.Settings.Add("ReferenceTime", textBoxRefTime.Text);
                configuration.AppSettings.Settings.Remove("MinAlt");
                configuration.AppSettings.Settings.Add("MinAlt", textBoxMinAlt.Text);
                configuration.AppSettings.Settings.Remove("MaxMag");
                configuration.AppSettings.Settings.Add("MaxMag", textBoxMaxMag.Text);
                configuration.AppSettings.Settings.Remove("Pause");
                if (radioButtonNorth.Checked)
                {
                    configuration.AppSettings.Settings.Remove("Hemisphere");
                    configuration.AppSettings.Settings.Add("Hemisphere", "North");
                }
                else
                {
                    configuration.AppSettings.Settings.Remove("Hemisphere");
                    configuration.AppSettings.Settings.Add("Hemisphere", "South");
                }
                configuration.AppSettings.Settings.Remove("ExposureDuration");
                configuration.AppSettings.Settings.Add("ExposureDuration", textBoxExposure.Text);
                configuration.AppSettings.Settings.Remove("NumberOfExposures");
                configuration.AppSettings.Settings.Add("NumberOfExposures", textBoxNbExposures.Text);
                // Modified mode writes only the settings changed above to the executable's
                // configuration file.
                configuration.Save(ConfigurationSaveMode.Modified);
            }
            catch (Exception ex)
            {
                LogError.Log("Error saving settings", ex);
                MessageBox.Show("Unexpected error. A full stack trace is in " + LogError.FileName, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Refresh repaints the label at once. Long work runs on the UI thread, so otherwise the
        /// text would appear only when that work ends. The GA also calls this through its status
        /// callback.
        /// </summary>
        public void UpdateStatus(String message)
        {
            labelStatus.Text = message;
            labelStatus.Refresh();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = GetSelectedRows();
            // Each unticked cell raises CellValueChanged, so the chart is rebuilt once per row and
            // ends up empty.
            foreach (DataGridViewRow row in rows)
            {
                row.Cells["Export"].Value = false;
            }
        }

        private void dataGridSupernova_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Commits the checkbox at once. Without this, a checkbox edit stays pending until the
            // cell loses focus, and CellValueChanged, which redraws the chart, would fire late.
            dataGridSupernova.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        // Returns the end of the night given a start date/time and a lat/lon
        private DateTime CalculateEndTime(DateTime startTime, double lat, double lon)
        {
            // Uses the End time box when it is filled. Otherwise it returns the twilight start
            // from Twilight.GetTwilightStart: for the start date when startTime is earlier than
            // it, and for the next day when startTime is later.
            DateTime endTime;
            if (!String.IsNullOrEmpty(textBoxEndTime.Text))
            {
                endTime = DateTime.Parse(textBoxEndTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
            }
            else
            {
                DateTime startTwilight = Twilight.GetTwilightStart(startTime, lat, lon);
                DateTime endTwilight = Twilight.GetTwilightEnd(startTime, lat, lon);
                if (startTime < startTwilight)
                {
                    endTwilight = Twilight.GetTwilightEnd(startTime.AddDays(-1), lat, lon);
                }
                else
                {
                    startTwilight = Twilight.GetTwilightStart(startTime.AddDays(1), lat, lon);
                }
                endTime = startTwilight;
            }
            return endTime;
        }

        /// <summary>
        /// Redraws the altitude chart with one spline per ticked row, from the reference time to
        /// CalculateEndTime. It runs after startup and outside reloads, on every Export change that
        /// CellContentClick commits.
        /// </summary>
        private void dataGridSupernova_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            // Load all the selected rows in the chart
            List<DataGridViewRow> selectedRows = GetSelectedRows();
            chart.Series.Clear();

            DateTime refTime = DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
            double lat = NumbersUtil.ConvertToDouble(textBoxLat.Text);
            double lon = NumbersUtil.ConvertToDouble(textBoxLon.Text);
            DateTime endTime = CalculateEndTime(refTime, lat, lon);

            foreach (DataGridViewRow row in selectedRows)
            {
                // First throws if no loaded object has the row's name, and it picks the first
                // object when names repeat.
                SkyObject obj = _SNData.First(x => x.Name.Equals(row.Cells["Name"].Value.ToString()));
                Series series = chart.Series.Add(obj.Name);
                series.ChartType = SeriesChartType.Spline;
                Dictionary<DateTime, Double> altitudes = obj.AltAtNight(refTime, endTime, 60.0, NumbersUtil.ConvertToDouble(textBoxLat.Text), NumbersUtil.ConvertToDouble(textBoxLon.Text));
                foreach (DateTime dt in altitudes.Keys)
                {
                    // The x values are short time strings, so the axis shows clock labels in the
                    // order AltAtNight returned them.
                    series.Points.AddXY(dt.ToShortTimeString(), altitudes[dt]);
                }
            }
        }

        private void loadSNDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateStatus("Loading data...");
                DebugLog.Log("Loading SN data");

                List<DataGridViewRow> rows = GetSelectedRows();
                foreach (DataGridViewRow row in rows)
                {
                    row.Cells["Export"].Value = false;
                }
                _OldRefTime = "";
                _OldEndTime = "";
                _OldLat = "";
                _OldLon = "";
                _OldPause = "";
                _OldMinAlt = "";
                _DataType = "SN";
                _SNData = Supernova.LoadData();
                LoadSupernovaData();
                AdjustColumns();
                AddSortFields();

                DebugLog.Log("SN data loaded");
                UpdateStatus("Data loaded.");
            }
            catch (Exception ex)
            {
                LogError.Log("Error loading SN data.", ex);
                MessageBox.Show("Unexpected error. A full stack trace is in " + LogError.FileName, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void loadDSODataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateStatus("Loading data...");
                DebugLog.Log("Loading DSO data");

                List<DataGridViewRow> rows = GetSelectedRows();
                foreach (DataGridViewRow row in rows)
                {
                    row.Cells["Export"].Value = false;
                }
                _OldRefTime = "";
                _OldEndTime = "";
                _OldLat = "";
                _OldLon = "";
                _OldPause = "";
                _OldMinAlt = "";
                _DataType = "DSO";
                // A null path makes DSO.LoadData use its own source; Load other passes the chosen
                // file instead.
                _SNData = DSO.LoadData(null);
                LoadSupernovaData();
                AdjustColumns();
                AddSortFields();

                DebugLog.Log("DSO data loaded");
                UpdateStatus("Data loaded.");
            }
            catch (Exception ex)
            {
                LogError.Log("Error loading DSO data.", ex);
                MessageBox.Show("Unexpected error. A full stack trace is in " + LogError.FileName, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void quitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Environment.Exit(0);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Modal: the main form waits until the About box closes.
            AboutBox box = new AboutBox();
            box.ShowDialog();
        }

        /// <summary>
        /// Runs on every keystroke, so each character typed into the box triggers a full reload.
        /// </summary>
        private void textBoxLat_TextChanged(object sender, EventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        private void textBoxLon_TextChanged(object sender, EventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        private void radioButtonNorth_CheckedChanged(object sender, EventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        private void radioButtonSouth_CheckedChanged(object sender, EventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        private void textBoxMinAlt_TextChanged(object sender, EventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        private void textBoxMaxMag_TextChanged(object sender, EventArgs e)
        {
            // No guard of its own here; LoadSupernovaData checks the same initialised and loading
            // flags itself.
            LoadSupernovaData();
        }

        private void loadOtherToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the current list and its selection untouched.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    UpdateStatus("Loading data...");
                    DebugLog.Log("Loading Other data");
                    List<DataGridViewRow> rows = GetSelectedRows();
                    foreach (DataGridViewRow row in rows)
                    {
                        row.Cells["Export"].Value = false;
                    }
                    _OldRefTime = "";
                    _OldEndTime = "";
                    _OldLat = "";
                    _OldLon = "";
                    _OldPause = "";
                    _OldMinAlt = "";
                    _DataType = "DSO";
                    _SNData = DSO.LoadData(openFileDialog1.FileName);
                    LoadSupernovaData();
                    AdjustColumns();
                    AddSortFields();

                    DebugLog.Log("Other data loaded");
                    UpdateStatus("Data loaded.");
                }
                catch (Exception ex)
                {
                    LogError.Log("Error loading other data.", ex);
                    MessageBox.Show("Unexpected error. A full stack trace is in " + LogError.FileName, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Runs the GA like the APT export and writes the result as a CCDCiel target list to a file
        /// the user picks. Targets are filled into _CCDCielTarget and the whole list into
        /// _CCDCielPlan. The start and stop times come from the Start and End time boxes, so an
        /// empty End time box makes the parse throw into the outer catch.
        /// </summary>
        private void buttonObservationList_Click(object sender, EventArgs e)
        {
            DebugLog.Log("Generating CCDCiel");
            try
            {
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                // Calculate duration
                List<DataGridViewRow> selectedRows = GetSelectedRows();

                DateTime refTime = DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
                DateTime endTime = Sun.GetSunrise(refTime, NumbersUtil.ConvertToDouble(textBoxLat.Text), NumbersUtil.ConvertToDouble(textBoxLon.Text));
                if (!String.IsNullOrEmpty(textBoxEndTime.Text))
                {
                    endTime = DateTime.Parse(textBoxEndTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
                }
                Double duration = (endTime - refTime).TotalSeconds;
                duration -= (int.Parse(ConfigLoader.GetConfigValue("Dawn", "0")));

                // Run GA
                SourceData sourceData = new SourceData();
                sourceData.SetData("Latitude", NumbersUtil.ConvertToDouble(textBoxLat.Text));
                sourceData.SetData("Longitude", NumbersUtil.ConvertToDouble(textBoxLon.Text));
                sourceData.SetData("RefTime", DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None));
                sourceData.SetData("MinAlt", NumbersUtil.ConvertToDouble(textBoxMinAlt.Text));
                sourceData.SetData("Exposure", int.Parse(textBoxExposure.Text));
                sourceData.SetData("NumberOfExposures", int.Parse(textBoxNbExposures.Text));
                sourceData.SetData("ExposureOverhead", int.Parse(_ExposureOverhead));
                sourceData.SetData("SNData", _SNData);
                sourceData.SetData("SelectedRows", selectedRows);
                sourceData.SetData("Duration", duration);
                sourceData.SetData("Pause", 60); // Default 1 hour
                sourceData.SetData("Hemisphere", radioButtonNorth.Checked ? Hemisphere.North : Hemisphere.South);
                if (radioButtonCamera.Checked)
                    sourceData.SetData("Camera", "Camera");
                else
                    sourceData.SetData("Camera", "CCD");

                SequenceChromosome newSequence = RunGA(sourceData);

                Cursor = Cursors.Default;

                if (newSequence == null)
                {
                    DialogResult dr = MessageBox.Show("No sequence matches the requirements", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DialogResult dr = MessageBox.Show("Are you sure you want to add this plan to your APT config:\n" + newSequence.Display(), "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.OK)
                    {
                        DebugLog.Log("Generating sequence");
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        int counter = 1;
                        String targets = "";
                        // Only SkyObject entries of the sequence become targets, in sequence
                        // order; other slot items are skipped and do not advance the numbering.
                        foreach (SlottableItem item in (SlottableItem[])newSequence.Sequence)
                        {
                            if (item is SkyObject)
                            {
                                SkyObject skyObject = (SkyObject)item;
                                ASCOM.Utilities.Util util = new ASCOM.Utilities.Util();
                                String str = (String)_CCDCielTarget.Clone();
                                str = str.Replace("#NB#", counter.ToString());
                                str = str.Replace("#OBJECTNAME#", System.Security.SecurityElement.Escape(skyObject.Name));
                                ASCOM.Astrometry.Transform.Transform trans = new ASCOM.Astrometry.Transform.Transform();
                                trans.SiteLatitude = NumbersUtil.ConvertToDouble(textBoxLat.Text);
                                trans.SiteLongitude = NumbersUtil.ConvertToDouble(textBoxLon.Text);
                                // The catalogue RA and Dec strings are converted to hours and
                                // degrees by the ASCOM utility, set as J2000 coordinates on the
                                // site transform, and read back as J2000.
                                trans.SetJ2000(util.HMSToHours(skyObject.RA), util.DMSToDegrees(skyObject.DEC));
                                str = str.Replace("#RA#", SkyObject.RaToCCDCiel(util.HoursToHMS(trans.RAJ2000)));
                                // The Dec text keeps degrees and minutes marks but drops the
                                // double-quote seconds mark.
                                str = str.Replace("#DEC#", util.DegreesToDMS(trans.DecJ2000).Replace("\"", ""));
                                targets += str + "\r\n";
                                counter++;
                            }
                        }
                        String plan = (String)_CCDCielPlan.Clone();
                        plan = plan.Replace("#TARGETS#", targets);
                        // counter starts at 1 and grows once per target, so three sky objects
                        // leave it at 4 and the count written is 3.
                        plan = plan.Replace("#NBTARGETS#", (counter - 1).ToString());
                        plan = plan.Replace("#STOPTIME#", DateTime.Parse(textBoxEndTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None).ToLongTimeString());
                        plan = plan.Replace("#STARTTIME#", DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None).ToLongTimeString());
                        // Escaping keeps characters such as & or < in the plan name from breaking
                        // the XML attribute.
                        plan = plan.Replace("#PLANNAME#", System.Security.SecurityElement.Escape(textBoxPlanName.Text));

                        // Save file
                        try
                        {
                            String filePath = "";
                            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                filePath = saveFileDialog1.FileName;
                            }
                            else
                            {
                                // Cancelled: nothing is written.
                                return;
                            }
                            // Overwrites any existing file at the chosen path with the whole plan
                            // text.
                            File.WriteAllText(filePath, plan);
                        }
                        catch (Exception exception)
                        {
                            // A failed save is reported in the status bar and the error log, and
                            // returns early; the finally block still restores the cursor.
                            LogError.Log("Error saving CCDCiel plan", exception);
                            UpdateStatus("Error saving CCDCiel plan.");
                            return;
                        }
                        // Reached only after a successful write; cancel and save errors return
                        // above, and the finally block still resets the cursor.
                        UpdateStatus("CCDCiel plan saved.");
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError.Log("Error generating observation list", ex);
                MessageBox.Show("Unexpected error. A full stack trace is in " + LogError.FileName, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            DebugLog.Log("CCDCiel generated");
        }

        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Reloads when focus leaves the box rather than on each keystroke, so a half-typed date is
        /// never parsed.
        /// </summary>
        private void textBoxRefTime_Leave(object sender, EventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        private void textBoxEndTime_Leave(object sender, EventArgs e)
        {
            if (!initialised)
                return;
            if (loading)
                return;

            LoadSupernovaData();
        }

        /// <summary>
        /// The SGP export follows the same GA and confirmation path as the CCDCiel export. It
        /// writes one object block per sky object into _SGPPlan and saves it to a file the user
        /// picks. This format needs no start or stop time.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            DebugLog.Log("Generating SGP");
            try
            {
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                // Calculate duration
                List<DataGridViewRow> selectedRows = GetSelectedRows();

                DateTime refTime = DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
                DateTime endTime = Sun.GetSunrise(refTime, NumbersUtil.ConvertToDouble(textBoxLat.Text), NumbersUtil.ConvertToDouble(textBoxLon.Text));
                if (!String.IsNullOrEmpty(textBoxEndTime.Text))
                {
                    endTime = DateTime.Parse(textBoxEndTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None);
                }
                Double duration = (endTime - refTime).TotalSeconds;
                duration -= (int.Parse(ConfigLoader.GetConfigValue("Dawn", "0")));

                // Run GA
                SourceData sourceData = new SourceData();
                sourceData.SetData("Latitude", NumbersUtil.ConvertToDouble(textBoxLat.Text));
                sourceData.SetData("Longitude", NumbersUtil.ConvertToDouble(textBoxLon.Text));
                sourceData.SetData("RefTime", DateTime.Parse(textBoxRefTime.Text, DateTimeFormatInfo.GetInstance(System.Globalization.CultureInfo.CurrentCulture), DateTimeStyles.None));
                sourceData.SetData("MinAlt", NumbersUtil.ConvertToDouble(textBoxMinAlt.Text));
                sourceData.SetData("Exposure", int.Parse(textBoxExposure.Text));
                sourceData.SetData("NumberOfExposures", int.Parse(textBoxNbExposures.Text));
                sourceData.SetData("ExposureOverhead", int.Parse(_ExposureOverhead));
                sourceData.SetData("SNData", _SNData);
                sourceData.SetData("SelectedRows", selectedRows);
                sourceData.SetData("Pause", 60); // Default 1 hour
                sourceData.SetData("Duration", duration);
                sourceData.SetData("Hemisphere", radioButtonNorth.Checked ? Hemisphere.North : Hemisphere.South);
                if (radioButtonCamera.Checked)
                    sourceData.SetData("Camera", "Camera");
                else
                    sourceData.SetData("Camera", "CCD");

                SequenceChromosome newSequence = RunGA(sourceData);

                Cursor = Cursors.Default;

                if (newSequence == null)
                {
                    DialogResult dr = MessageBox.Show("No sequence matches the requirements", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    DialogResult dr = MessageBox.Show("Are you sure you want to add this plan to your APT config:\n" + newSequence.Display(), "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.OK)
                    {
                        DebugLog.Log("Generating sequence");
                        Cursor = Cursors.WaitCursor;
                        Application.DoEvents();
                        int counter = 1;
                        String targets = "";
                        foreach (SlottableItem item in (SlottableItem[])newSequence.Sequence)
                        {
                            if (item is SkyObject)
                            {
                                SkyObject skyObject = (SkyObject)item;
                                ASCOM.Utilities.Util util = new ASCOM.Utilities.Util();
                                String str = (String)_SGPTarget.Clone();
                                str = str.Replace("#OBJECTNAME#", System.Security.SecurityElement.Escape(skyObject.Name));
                                ASCOM.Astrometry.Transform.Transform trans = new ASCOM.Astrometry.Transform.Transform();
                                trans.SiteLatitude = NumbersUtil.ConvertToDouble(textBoxLat.Text);
                                trans.SiteLongitude = NumbersUtil.ConvertToDouble(textBoxLon.Text);
                                trans.SetJ2000(util.HMSToHours(skyObject.RA), util.DMSToDegrees(skyObject.DEC));
                                // RA in hours and Dec in degrees are written as plain decimals
                                // using the current culture's number format.
                                str = str.Replace("#RA#", trans.RAJ2000.ToString());
                                str = str.Replace("#DEC#", trans.DecJ2000.ToString());
                                targets += str + "\r\n";
                                counter++;
                            }
                        }
                        String plan = (String)_SGPPlan.Clone();
                        plan = plan.Replace("#TARGETS#", targets);

                        // Save file
                        try
                        {
                            String filePath = "";
                            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                filePath = saveFileDialog1.FileName;
                            }
                            else
                            {
                                // Cancelled: nothing is written.
                                return;
                            }
                            // Writes the whole plan, replacing any existing file at that path.
                            File.WriteAllText(filePath, plan);
                        }
                        catch (Exception exception)
                        {
                            LogError.Log("Error saving SGP plan", exception);
                            UpdateStatus("Error saving SGP plan.");
                            return;
                        }
                        UpdateStatus("SGP plan saved.");
                        Cursor = Cursors.Default;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError.Log("Error generating SGP plan", ex);
                MessageBox.Show("Unexpected error. A full stack trace is in " + LogError.FileName, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            DebugLog.Log("SGP generated");
        }
    }
}
