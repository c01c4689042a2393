// Does the game's part: puts the module on a flying vessel, runs one flight frame and prints the part's right-click menu.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Low_Expectations;

if (args.Length != 7)
{
    Console.WriteLine("usage: dotnet run --project example -- ApA PeA inclination period eccentricity latitude height_from_terrain");
    return;
}
// Parsing uses the invariant culture, so the decimal point is always '.', and any argument that is
// not a number throws before the module is built.
var numbers = args.Select(arg => double.Parse(arg, CultureInfo.InvariantCulture)).ToArray();
var orbit = new Orbit { ApA = numbers[0], PeA = numbers[1], inclination = numbers[2], period = numbers[3], eccentricity = numbers[4] };
var module = new Engineer_Assist_Module { vessel = new Vessel { orbit = orbit, latitude = numbers[5], heightFromTerrain = numbers[6] } };
module.OnUpdate();

foreach (var field in typeof(Engineer_Assist_Module).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
{
    var gui = field.GetCustomAttribute<KSPField>();
    // Fields without the attribute, or hidden in flight, are skipped.
    if (gui == null || !gui.guiActive)
        continue;
    var value = field.GetValue(module);
    // A format string needs an IFormattable value, and a null provider formats with the current
    // culture.
    var text = gui.guiFormat == null ? value.ToString() : ((IFormattable)value).ToString(gui.guiFormat, null);
    // The label falls back to the field name, and Trim drops any padding around it.
    Console.WriteLine((gui.guiName ?? field.Name).Trim() + ": " + text);
}
