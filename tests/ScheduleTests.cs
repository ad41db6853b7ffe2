/*
 * Tests the scheduler end to end. Source fills a SourceData as the export handlers would, and a
 * genetic-algorithm run is then expected to place each ticked target once among pauses. It is also
 * expected to return null when a target never rises high enough. APTScriptGenerator's rows are
 * checked inside an XML plan skeleton for both camera kinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using APTPlanGenerator.Output;
using SupernovaPlanGenerator;
using SupernovaPlanGenerator.GA;
using SupernovaPlanGenerator.Model;
using Xunit;

public class ScheduleTests
{
    /// <summary>
    /// A fixed evening makes the sky positions, and so the schedule's constraints, repeat from run
    /// to run.
    /// </summary>
    private static readonly DateTime Evening = new DateTime(2026, 12, 13, 20, 0, 0);

    /// <summary>
    /// Filled as the export handlers fill it, with the grid rows of the ticked names.
    /// </summary>
    private static SourceData Source(List<SkyObject> objects, double hours, params string[] ticked)
    {
        // Only a Name column is needed. The handlers are expected to look targets up by the names
        // in the selected rows.
        DataGridView grid = new DataGridView();
        grid.Columns.Add("Name", "Name");
        foreach (string name in ticked)
        {
            grid.Rows.Add(name);
        }
        SourceData sourceData = new SourceData();
        sourceData.SetData("Latitude", 48.85);
        sourceData.SetData("Longitude", 2.35);
        sourceData.SetData("RefTime", Evening);
        sourceData.SetData("MinAlt", 20.0);
        sourceData.SetData("Exposure", 300);
        sourceData.SetData("NumberOfExposures", 6);
        sourceData.SetData("ExposureOverhead", 60);
        sourceData.SetData("SNData", objects);
        // An unbound grid still allows user-added rows, so its empty placeholder row is filtered
        // out with IsNewRow.
        sourceData.SetData("SelectedRows", grid.Rows.Cast<DataGridViewRow>().Where(x => !x.IsNewRow).ToList());
        // Duration is in seconds, so 2 hours gives 7200.
        sourceData.SetData("Duration", hours * 3600);
        sourceData.SetData("Pause", 60);
        sourceData.SetData("Hemisphere", Hemisphere.North);
        return sourceData;
    }

    [Fact]
    public void TickedTargetsAreEachScheduledOnceAndTheRestIsPauses()
    {
        // M81 and M82 stay above 20 degrees all night from Paris.
        SourceData sourceData = Source(DSO.LoadData(null), 2, "M81", "M82");
        int nbSlots = sourceData.NumberOfSlots();
        List<SequenceChromosome> genePool = new List<SequenceChromosome>();
        // Only chromosomes that pass Valid enter the pool, so the loop keeps generating until it
        // has 100 of them.
        while (genePool.Count < 100)
        {
            SequenceChromosome seq = new SequenceChromosome(nbSlots);
            seq.NumberOfTargets = 2;
            seq.Generate(sourceData, true);
            if (seq.Valid())
                genePool.Add(seq);
        }
        GAManager<SequenceChromosome> ga = new GAManager<SequenceChromosome>();
        // The target score is set to the slot count, and the best chromosome is later expected to
        // be perfect.
        ga.TargetScore = nbSlots;
        ga.GenePool(genePool);
        ga.SourceData(sourceData);

        SequenceChromosome best = ga.Cycle();

        SlottableItem[] sequence = (SlottableItem[])best.Sequence;
        // Each target costs 300 s × 6 exposures + 60 s overhead = 1860 s. Two of them leave 7200 −
        // 3720 = 3480 s of buffer, which at 60 s per pause gives a sequence of 58 items.
        Assert.Equal((2 * 3600 - 2 * (300 * 6 + 60)) / 60, sequence.Length);
        Assert.Equal(2 * 3600 - 2 * (300 * 6 + 60), sourceData.Buffer());
        Assert.Equal(new[] { "M81", "M82" }, sequence.OfType<SkyObject>().Select(x => x.Name).OrderBy(x => x));
        // Of the 58 items, 2 are the targets and the remaining 56 are pauses.
        Assert.Equal(sequence.Length - 2, sequence.OfType<Pause>().Count());
        Assert.True(best.IsPerfect());
    }

    [Fact]
    public void NoPlanIsFoundWhenATargetStaysBelowTheMinimumAltitude()
    {
        List<SkyObject> objects = DSO.LoadData(null);
        SourceData sourceData = Source(objects, 1, "M7");
        // The lone chromosome is not filtered with Valid before it is handed to the manager.
        SequenceChromosome seq = new SequenceChromosome(sourceData.NumberOfSlots());
        seq.NumberOfTargets = 1;
        seq.Generate(sourceData, true);
        GAManager<SequenceChromosome> ga = new GAManager<SequenceChromosome>(new List<SequenceChromosome> { seq }, sourceData);
        // Capping the run at three cycles keeps the test short. Cycle is expected to give null
        // because M7 never clears 20 degrees from Paris.
        ga.MaxCycles = 3;

        Assert.Null(ga.Cycle());
    }

    [Theory]
    [InlineData("Camera", "/APT/Plans/LightPlans", "ISO")]
    [InlineData("CCD", "/APT/CCDPlans/CCDLightPlans", "Bin")]
    public void AptPlanSlewsToEachTargetInOrderThenTakesItsExposures(string camera, string planPath, string rowForm)
    {
        List<SkyObject> objects = DSO.LoadData(null);
        SourceData sourceData = Source(objects, 2, "M1", "M42");
        sourceData.SetData("Camera", camera);
        SequenceChromosome sequence = new SequenceChromosome(3);
        // The order is set by hand as M42, pause, M1. This yields five rows: slew, exposures,
        // wait, slew, exposures. Order runs 1 to 5 regardless of the ticked order.
        sequence.Sequence = new SlottableItem[] { objects.First(x => x.Name == "M42"), new Pause(), objects.First(x => x.Name == "M1") };
        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<APT><Plans><LightPlans /></Plans><CCDPlans><CCDLightPlans /></CCDPlans></APT>");

        XmlNode plan = new APTScriptGenerator().GenerateScript("Tonight", doc, sequence, sourceData);
        ((XmlElement)doc.SelectSingleNode(planPath)).AppendChild(plan);

        XmlNodeList rows = doc.SelectNodes(planPath + "/Plan/Exposures");
        Assert.Equal("Tonight", doc.SelectSingleNode(planPath + "/Plan/Name").InnerText);
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, rows.Cast<XmlNode>().Select(x => x["Order"].InnerText));
        // The slew uses RA in decimal hours and the declination in decimal degrees, formatted with
        // the invariant culture.
        Assert.Equal("#GoTo 5.58805555555556 -5.39111111111111", rows[0]["RunCommand"].InnerText);
        Assert.Equal(new[] { "300", "6" }, new[] { rows[1]["Exp"].InnerText, rows[1]["Count"].InnerText });
        // A pause row exposes nothing and only waits 60 seconds.
        Assert.Equal(new[] { "0", "60" }, new[] { rows[2]["Exp"].InnerText, rows[2]["Pause"].InnerText });
        Assert.Equal("#GoTo 5.57555555555555 22.0144444444444", rows[3]["RunCommand"].InnerText);
        // An ISO element is written empty but still present, so NotNull checks which element the
        // row has, not its text.
        Assert.NotNull(rows[4][rowForm]);
    }
}
