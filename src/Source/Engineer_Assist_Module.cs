/*
 * Each update reads the vessel's current orbit and its height above terrain, then rewrites the
 * text fields shown on the part in flight (not in the editor). Apoapsis, periapsis and radar
 * altitude go through the same scaling chain, inclination is shown as a number, period as a time
 * span, and latitude only for closed orbits. Nothing carries between updates except the fixed
 * module label.
 */
using System;
using UnityEngine;

namespace Low_Expectations
{
    public class Engineer_Assist_Module : PartModule
    {
        [KSPField(isPersistant = false, guiActive = true, guiActiveEditor = false, guiName = "Apoapsis  ")]
        private string Apoapsis;

        /// <summary>
        /// Scratch value, divided in place when scaled, so after an update it holds the displayed
        /// number (for example 1.500 for 1.500Mm), not metres.
        /// </summary>
        private double Apoapsis_Calc;

        [KSPField(isPersistant = false, guiActive = true, guiActiveEditor = false, guiName = "Periapsis  ")]
        private string Periapsis;

        private double Periapsis_Calc;

        [KSPField(isPersistant = false, guiActive = true, guiActiveEditor = false, guiName = "Inclination  ", guiFormat = "F3")]
        private double Inclination;

        [KSPField(isPersistant = false, guiActive = true, guiActiveEditor = false, guiName = " Period ")]
        private string Period;

        [KSPField(isPersistant = false, guiActive = true, guiActiveEditor = false, guiName = " Latitude ")]
        private string LAT;

        [KSPField(isPersistant = false, guiActive = true, guiActiveEditor = false, guiName = "Radar Alt  ")]
        private string Radar_Alt;

        private double Radar_Alt_Calc;

        /// <summary>
        /// Constant label shown in flight; no code changes it.
        /// </summary>
        [KSPField(isPersistant = false, guiActive = true, guiActiveEditor = false)]
        private string Module_Name = "Engineer Assist Mk.1";

        public override void OnUpdate()
        {
            Apoapsis_Calc = vessel.GetCurrentOrbit().ApA;

            // Any negative value shows "N/A". The tests are strict, so exactly 1000 m prints
            // "1000.000m", while 1500000 m is divided by 1000000 and prints "1.500Mm".
            if (Apoapsis_Calc < 0)
                Apoapsis = "N/A";
            else if (Apoapsis_Calc > 1000000000)
            {
                Apoapsis_Calc = (Apoapsis_Calc / 1000000000);
                Apoapsis = Apoapsis_Calc.ToString("F3") + "Gm";
            }
            else if (Apoapsis_Calc > 1000000)
            {
                Apoapsis_Calc = (Apoapsis_Calc / 1000000);
                Apoapsis = Apoapsis_Calc.ToString("F3") + "Mm";
            }
            else if (Apoapsis_Calc > 1000)
            {
                Apoapsis_Calc = (Apoapsis_Calc / 1000);
                Apoapsis = Apoapsis_Calc.ToString("F3") + "Km";
            }
            else
                Apoapsis = Apoapsis_Calc.ToString("F3") + "m";

            Periapsis_Calc = vessel.GetCurrentOrbit().PeA;

            if (Periapsis_Calc < 0)
                Periapsis = "N/A";
            else if (Periapsis_Calc > 1000000000)
            {
                Periapsis_Calc = (Periapsis_Calc / 1000000000);
                Periapsis = Periapsis_Calc.ToString("F3") + "Gm";
            }
            else if (Periapsis_Calc > 1000000)
            {
                Periapsis_Calc = (Periapsis_Calc / 1000000);
                Periapsis = Periapsis_Calc.ToString("F3") + "Mm";
            }
            else if (Periapsis_Calc > 1000)
            {
                Periapsis_Calc = (Periapsis_Calc / 1000);
                Periapsis = Periapsis_Calc.ToString("F3") + "Km";
            }
            else
                Periapsis = Periapsis_Calc.ToString("F3") + "m";

            Inclination = vessel.GetCurrentOrbit().inclination;

            // TimeSpan.FromSeconds throws on values outside TimeSpan's range. The guard sends
            // those to "N/A", and NaN too, since any comparison with NaN is false. Truncation
            // drops fractional seconds, so 5400.7 s shows as "01:30:00".
            if (Math.Abs(vessel.GetCurrentOrbit().period) < TimeSpan.MaxValue.TotalSeconds)
                Period = TimeSpan.FromSeconds(Math.Truncate(vessel.GetCurrentOrbit().period)).ToString();
            else
                Period = "N/A";

            // Latitude is only shown while eccentricity is below 1, that is, on a closed orbit; at
            // 1 or above it shows "N/A".
            if (vessel.GetCurrentOrbit().eccentricity < 1)
                LAT = vessel.latitude.ToString("F3");
            else
                LAT = "N/A";

            Radar_Alt_Calc = vessel.GetHeightFromTerrain();

            // Same thresholds and units as apoapsis; a negative terrain height shows "N/A".
            if (Radar_Alt_Calc < 0)
                Radar_Alt = "N/A";
            else if (Radar_Alt_Calc > 1000000000)
            {
                Radar_Alt_Calc = (Radar_Alt_Calc / 1000000000);
                Radar_Alt = Radar_Alt_Calc.ToString("F3") + "Gm";
            }
            else if (Radar_Alt_Calc > 1000000)
            {
                Radar_Alt_Calc = (Radar_Alt_Calc / 1000000);
                Radar_Alt = Radar_Alt_Calc.ToString("F3") + "Mm";
            }
            else if (Radar_Alt_Calc > 1000)
            {
                Radar_Alt_Calc = (Radar_Alt_Calc / 1000);
                Radar_Alt = Radar_Alt_Calc.ToString("F3") + "Km";
            }
            else
                Radar_Alt = Radar_Alt_Calc.ToString("F3") + "m";

            // The base update runs last, after every displayed field has been set.
            base.OnUpdate();
        }
    }
}
