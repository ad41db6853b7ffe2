/*
 * Drives Form1 as a user would through FormAccess. AtParis types the site and filters into the
 * text boxes, and handlers are invoked by name. The results are then read back from the grid, the
 * chart, labels and the written config file. AboutBox text and LogError output are also checked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using APTPlanGenerator.Util;
using SupernovaPlanGenerator;
using SupernovaPlanGenerator.Model;
using SupernovaPlanGenerator.Util;
using Xunit;
using static FormAccess;

public class WindowTests
{
    /// <summary>
    /// A fixed reference time and site make the filtered lists repeatable. Tests that do not filter
    /// on magnitude pass an empty string for maxMag.
    /// </summary>
    private static Form1 AtParis(string minAlt, string maxMag)
    {
        Form1 form = Started();
        Get<TextBox>(form, "textBoxRefTime").Text = "2026-12-13 20:00:00";
        Get<TextBox>(form, "textBoxLat").Text = "48.85";
        Get<TextBox>(form, "textBoxLon").Text = "2.35";
        Get<TextBox>(form, "textBoxMinAlt").Text = minAlt;
        Get<TextBox>(form, "textBoxMaxMag").Text = maxMag;
        return form;
    }

    private static List<SkyObject> Shown(Form1 form)
    {
        // The grid rows are bound to SkyObject items, so DataBoundItem returns them in display
        // order, after any filtering and sorting.
        return Get<DataGridView>(form, "dataGridSupernova").Rows.Cast<DataGridViewRow>().Select(x => (SkyObject)x.DataBoundItem).ToList();
    }

    [Fact]
    public void StartFillsTheWindowFromTheSettingsAndFindsNoNewVersion()
    {
        // The update check is expected to report no newer version.
        Assert.False(Upgrade.CheckForUpdade());
        using (Form1 form = Started())
        {
            Assert.Equal("APT Plan Generator by Sam Example v1.0.0.0", form.Text);
            // These are the values Form1_Load is expected to put in the boxes.
            Assert.Equal("300", Get<TextBox>(form, "textBoxExposure").Text);
            Assert.Equal("6", Get<TextBox>(form, "textBoxNbExposures").Text);
            Assert.True(Get<RadioButton>(form, "radioButtonNorth").Checked);
        }
    }

    [Fact]
    public void SupernovaListShowsThoseAboveMinAltAndBrighterThanMaxMagThatNight()
    {
        using (Form1 form = AtParis("20", "13"))
        {
            Click(form, "loadSNDataToolStripMenuItem_Click");
            List<SkyObject> shown = Shown(form);

            // 2018gv ("12.8*") culminates near 30 degrees; the southern ones never reach 20.
            Assert.Equal(new[] { "SN 2011fe", "SN 2014J", "SN 2017eaw", "SN 2018gv", "SN 2023ixf" }, shown.Select(x => x.Name).OrderBy(x => x));
            // Each shown supernova must culminate above the minimum altitude and have a lower
            // altitude than its peak during the night.
            Assert.All(shown, x => Assert.True(x.MaxAlt > 20 && x.MinAlt < x.MaxAlt));
            // The night-start label is compared with Sun.GetSunset for the same evening.
            Assert.Equal(Sun.GetSunset(new DateTime(2026, 12, 13, 20, 0, 0), 48.85, 2.35).ToLongTimeString(), Get<Label>(form, "labelNightStart").Text.Split(' ').Last());
            // Supernova lists hide the size column, while deep-sky lists show it and hide the host
            // galaxy column.
            Assert.False(Get<DataGridView>(form, "dataGridSupernova").Columns["SizeMax"].Visible);
        }
    }

    [Fact]
    public void DeepSkyCatalogueIsFilteredAndSortedByTheChosenColumn()
    {
        using (Form1 form = AtParis("30", "8"))
        {
            Click(form, "loadDSODataToolStripMenuItem_Click");
            Assert.True(Get<DataGridView>(form, "dataGridSupernova").Columns["SizeMax"].Visible);
            Assert.False(Get<DataGridView>(form, "dataGridSupernova").Columns["HostGalaxy"].Visible);
            // Changing the sort and order boxes is expected to reorder the grid without another
            // click.
            Get<ComboBox>(form, "comboBoxSort").SelectedItem = "LatestMag";
            Get<ComboBox>(form, "comboBoxOrder").SelectedItem = "Desc";
            List<SkyObject> shown = Shown(form);

            // The upper bound of count − 1 proves the filters removed at least one catalogue
            // entry.
            Assert.InRange(shown.Count, 5, DSO.LoadData(null).Count - 1);
            Assert.All(shown, x => Assert.True(double.Parse(x.LatestMag) < 8 && x.MaxAlt > 30));
            // The order check compares the LatestMag text as strings, descending.
            Assert.Equal(shown.Select(x => x.LatestMag).OrderByDescending(x => x), shown.Select(x => x.LatestMag));
        }
    }

    [Fact]
    public void TickedTargetsArePlottedAndResetClearsThem()
    {
        using (Form1 form = AtParis("20", ""))
        {
            Click(form, "loadSNDataToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(form, "dataGridSupernova");
            Chart chart = Get<Chart>(form, "chart");
            // Ticking an Export cell is expected to add one series named after that row, in the
            // order the rows were ticked.
            grid.Rows[0].Cells["Export"].Value = true;
            grid.Rows[1].Cells["Export"].Value = true;

            Assert.Equal(new[] { grid.Rows[0].Cells["Name"].Value, grid.Rows[1].Cells["Name"].Value }, chart.Series.Select(x => (object)x.Name));

            // Reset must untick every row and remove every series from the chart.
            Click(form, "buttonReset_Click");

            Assert.All(grid.Rows.Cast<DataGridViewRow>(), x => Assert.NotEqual(true, x.Cells["Export"].Value));
            Assert.Empty(chart.Series);
        }
    }

    [Fact]
    public void AptButtonAddsTheScheduleToTheChosenConfigurationFile()
    {
        string config = Path.GetTempFileName();
        // The temporary file starts with both plan sections empty, so any Plan found later was
        // written by the handler.
        File.WriteAllText(config, "<APT><Plans><LightPlans /></Plans><CCDPlans><CCDLightPlans /></CCDPlans></APT>");
        using (Form1 form = AtParis("20", ""))
        {
            Click(form, "loadDSODataToolStripMenuItem_Click");
            DataGridView grid = Get<DataGridView>(form, "dataGridSupernova");
            foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(x => new[] { "M81", "M82" }.Contains(x.Cells["Name"].Value)))
            {
                row.Cells["Export"].Value = true;
            }
            // The end time lies two hours after the reference time, the same window ScheduleTests
            // uses for these two targets.
            Get<TextBox>(form, "textBoxEndTime").Text = "2026-12-13 22:00:00";
            Get<TextBox>(form, "textBoxPlanName").Text = "Tonight";
            Get<TextBox>(form, "textBoxConfigFile").Text = config;

            // The test host's .config has no ExposureOverhead key, so the default 60 applies.
            Assert.Equal(new[] { "Confirmation", "Done!" }, ClickAnswering(form, "buttonGenerate_Click", DialogResult.OK));
        }

        XmlDocument doc = new XmlDocument();
        doc.Load(config);
        Assert.Equal("Tonight", doc.SelectSingleNode("/APT/Plans/LightPlans/Plan/Name").InnerText);
        // One slew row per ticked target is expected.
        Assert.Equal(2, doc.SelectNodes("/APT/Plans/LightPlans/Plan/Exposures/RunCommand[starts-with(., '#GoTo')]").Count);
    }

    [Fact]
    public void OtherCatalogueIsReadFromTheFileGiven()
    {
        string file = Path.GetTempFileName();
        // Entries may leave fields out. Only name, coordinates and magnitude are given here.
        File.WriteAllText(file, "[{\"Name\": \"NGC 7000\", \"RA\": \"20:59:17\", \"DEC\": \"+44:31:44\", \"LatestMag\": \"4.0\"}, {\"Name\": \"IC 434\", \"RA\": \"05:41:00\", \"DEC\": \"-02:27:00\", \"LatestMag\": \"7.3\"}]");

        List<SkyObject> objects = DSO.LoadData(file);

        Assert.Equal(new[] { "NGC 7000", "IC 434" }, objects.Select(x => x.Name));
        // The declination parses as 44 + 31/60 + 44/3600 = 44.528888 degrees.
        Assert.Equal(44.528888, objects[0].DECDEC, 5);
    }

    [Fact]
    public void AboutBoxShowsTheAssemblyAttributes()
    {
        using (AboutBox box = new AboutBox())
        {
            Assert.Equal("About APT Plan Generator", box.Text);
            Assert.Equal("APT Plan Generator", Get<Label>(box, "labelProductName").Text);
            Assert.Equal("Version 1.0.0.0", Get<Label>(box, "labelVersion").Text);
            Assert.NotEmpty(Get<Label>(box, "labelCopyright").Text);
            Assert.NotEmpty(Get<TextBox>(box, "textBoxDescription").Text);
        }
    }

    [Fact]
    public void AnErrorIsLoggedWithItsStackTrace()
    {
        try
        {
            // A non-numeric RA is expected to throw FormatException. The log must then name the
            // exception type and a frame from RaToD.
            SkyObject.RaToD("bad");
        }
        catch (Exception ex)
        {
            LogError.Log("Error generating list", ex);
        }

        string log = File.ReadAllText(LogError.FileName);
        Assert.Contains("Exception: FormatException", log);
        Assert.Contains("SkyObject.RaToD", log);
    }
}
