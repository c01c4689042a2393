/*
 * Each test runs Fly, which builds an orbit and vessel from its arguments (zero by default) and
 * calls OnUpdate once. Read then fetches the module's private fields by name so they can be
 * checked.
 */
using System.Reflection;
using Low_Expectations;
using Xunit;

public class Engineer_Assist_Module_Tests
{
    static Engineer_Assist_Module Fly(double apA = 0, double peA = 0, double inclination = 0, double period = 0,
        double eccentricity = 0, double latitude = 0, double height = 0)
    {
        var orbit = new Orbit { ApA = apA, PeA = peA, inclination = inclination, period = period, eccentricity = eccentricity };
        var module = new Engineer_Assist_Module { vessel = new Vessel { orbit = orbit, latitude = latitude, heightFromTerrain = height } };
        module.OnUpdate();
        return module;
    }

    // The game reads the [KSPField] fields, which are private, by reflection.
    static object Read(Engineer_Assist_Module module, string field) =>
        typeof(Engineer_Assist_Module).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(module);

    /// <summary>
    /// The cases step down from gigametres to metres, each printed with three decimals, and a
    /// negative distance expects N/A.
    /// </summary>
    [Theory]
    [InlineData(-1, "N/A")]
    [InlineData(2500000000, "2.500Gm")]
    [InlineData(2500000, "2.500Mm")]
    [InlineData(2500, "2.500Km")]
    [InlineData(250, "250.000m")]
    public void Distances_show_in_their_unit(double metres, string shown)
    {
        // One value feeds apoapsis, periapsis and terrain height, so all three must follow the
        // same unit rule.
        var module = Fly(apA: metres, peA: metres, height: metres);
        Assert.Equal(shown, Read(module, "Apoapsis"));
        Assert.Equal(shown, Read(module, "Periapsis"));
        Assert.Equal(shown, Read(module, "Radar_Alt"));
    }

    [Fact]
    public void Inclination_period_and_latitude_follow_the_orbit()
    {
        var module = Fly(inclination: 28.5, period: 90061.7, latitude: -0.1234);
        Assert.Equal(28.5, Read(module, "Inclination"));
        // 90061.7 seconds is one day plus 3661.7 seconds, so 1:01:01 with the fraction of a second
        // dropped; the next check shows the day count is not capped.
        Assert.Equal("1.01:01:01", Read(module, "Period"));
        Assert.Equal("34722.05:20:00", Read(Fly(period: 3e9), "Period"));
        Assert.Equal("-0.123", Read(module, "LAT"));
    }

    [Fact]
    public void Latitude_and_period_are_NA_on_an_escape_orbit()
    {
        var module = Fly(eccentricity: 1, period: double.PositiveInfinity, latitude: 12.3);
        Assert.Equal("N/A", Read(module, "LAT"));
        Assert.Equal("N/A", Read(module, "Period"));
    }
}
