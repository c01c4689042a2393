// Stand-in for the game's own types (Kerbal Space Program and Unity): only what the plug-in calls; whoever drives the module sets the values.
using System;

namespace UnityEngine
{
    public class MonoBehaviour { }
}

public class KSPField : Attribute
{
    public bool isPersistant, guiActive, guiActiveEditor;
    public string guiName, guiFormat;
}

public class PartModule : UnityEngine.MonoBehaviour
{
    public Vessel vessel;

    public virtual void OnUpdate() { }
}

public class Vessel
{
    public Orbit orbit;
    public double latitude, heightFromTerrain;

    /// <summary>
    /// These return only what the caller stored, whereas the game works out the current orbit and
    /// terrain height from the live vessel.
    /// </summary>
    public Orbit GetCurrentOrbit() => orbit;

    public double GetHeightFromTerrain() => heightFromTerrain;
}

public class Orbit
{
    public double ApA, PeA, inclination, period, eccentricity;
}
