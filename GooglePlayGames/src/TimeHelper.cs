using UnityEngine;

/// <summary>
/// The game clock.
/// </summary>
public static class TimeHelper
{
    public static float time { get { return Time.time; } }
}
