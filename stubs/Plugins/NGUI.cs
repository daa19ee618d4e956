// Replacement for the NGUI plug-in's Localization and RealTime: the chosen language and the unscaled frame time.
using UnityEngine;

public static class Localization
{
    // The chosen language, e.g. "EN" or "CN".
    public static string language;
}

public static class RealTime
{
    // Frame time not scaled by Time.timeScale.
    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
