// Replacement for the NGUI plug-in's Localization and RealTime: the chosen language and the unscaled frame time.
using UnityEngine;

public static class Localization
{
    public static string language;
}

public static class RealTime
{
    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
