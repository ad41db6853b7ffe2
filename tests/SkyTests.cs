/*
 * Checks the astronomy helpers. The tests cover night bounds from Sun, signed coordinate parsing
 * and the CCDCiel formats, altitude checks from both hemispheres, and the rule that a plan holds
 * each target exactly once.
 */
using System;
using System.Linq;
using SupernovaPlanGenerator;
using SupernovaPlanGenerator.Model;
using Xunit;

public class SkyTests
{
    [Fact]
    public void NightRunsFromTheLastAstronomicalDuskToTheNextDawn()
    {
        DateTime evening = new DateTime(2026, 12, 13, 20, 0, 0);
        DateTime sunset = Sun.GetSunset(evening, 48.85, 2.35);
        DateTime sunrise = Sun.GetSunrise(evening, 48.85, 2.35);

        // Comparing in UTC keeps the check independent of the test machine's time zone.
        Assert.Equal(new DateTime(2026, 12, 13, 17, 49, 33, DateTimeKind.Utc), sunset.ToUniversalTime());
        // The night ends when the next morning's astronomical twilight starts.
        Assert.Equal(Twilight.GetTwilightStart(evening.AddDays(1), 48.85, 2.35), sunrise);
        Assert.True(sunset < evening && evening < sunrise);

        // Before dawn the night began yesterday and ends this morning.
        DateTime morning = new DateTime(2026, 12, 14, 3, 0, 0);
        // Asking at 3 a.m. gives the bounds of the night that began the evening before, not the
        // coming one.
        Assert.Equal(sunset, Sun.GetSunset(morning, 48.85, 2.35));
        Assert.Equal(sunrise, Sun.GetSunrise(morning, 48.85, 2.35));
    }

    [Fact]
    public void CoordinatesParseWithTheirSign()
    {
        // A zero degree field with a minus sign checks that the sign comes from the text, since
        // parsing "-00" alone yields zero.
        Assert.Equal(-0.5, SkyObject.DecToD("-00:30:00"), 10);
        Assert.Equal(-5.391111, SkyObject.DecToD("-05:23:28"), 5);
        // RaToD gives degrees, so 1.5 hours × 15 = 22.5, while RAToDForAPT keeps hours.
        Assert.Equal(22.5, SkyObject.RaToD("01:30:00"), 10);
        Assert.Equal(1.5, SkyObject.RAToDForAPT("01:30:00"), 10);
        Assert.Equal("05h34m32s", SkyObject.RaToCCDCiel("05:34:32"));
        Assert.Equal("+22d00m52s", SkyObject.DecToCCDCiel("+22:00:52"));
    }

    [Fact]
    public void AltitudeTestIsTheSameInEitherHemisphere()
    {
        SkyObject m7 = DSO.LoadData(null).First(x => x.Name == "M7");
        DateTime start = new DateTime(2026, 6, 13, 12, 0, 0, DateTimeKind.Utc);

        // M7 never passes 7 degrees from Paris, and passes near the zenith from Sydney.
        Assert.False(m7.IsAboveAltAtNight(start, start.AddHours(4), 600, 48.85, 2.35, 20, Hemisphere.North));
        Assert.False(m7.IsAboveAltAtNight(start, start.AddHours(4), 600, 48.85, 2.35, 20, Hemisphere.South));
        Assert.True(m7.IsAboveAltAtNight(start, start.AddHours(4), 600, -33.87, 151.21, 20, Hemisphere.South));
        Assert.True(m7.IsAboveAltAtTime(start.AddHours(4), 0, -33.87, 151.21, 20, Hemisphere.South));
    }

    [Fact]
    public void PlanIsValidOnlyWithEachTargetOnce()
    {
        // Objects carrying just a name are enough, since validity depends only on which targets
        // appear and how often.
        SkyObject m1 = new DSO { Name = "M1" };
        SkyObject m42 = new DSO { Name = "M42" };
        SequenceChromosome seq = new SequenceChromosome { NumberOfTargets = 2 };

        Assert.True(seq.Valid(new SlottableItem[] { m1, new Pause(), m42 }));
        // A repeated target fails, and so does a sequence that is missing one of the two targets.
        Assert.False(seq.Valid(new SlottableItem[] { m1, new Pause(), m1 }));
        Assert.False(seq.Valid(new SlottableItem[] { m1, new Pause(), new Pause() }));
    }
}
