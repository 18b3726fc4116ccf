using System;
using UnityEngine;

/// <summary>
/// The game clock, and the server's clock as the client's clock plus the offset the socket client
/// measured.
/// </summary>
public static class TimeHelper
{
    static long s_serverOffsetTicks;

    public static float time { get { return Time.time; } }

    public static DateTime ServerNow { get { return DateTime.Now.AddTicks(s_serverOffsetTicks); } }

    /// <summary>
    /// Server time minus client time, in ticks.
    /// </summary>
    public static void SetServerOffset(long ticks)
    {
        s_serverOffsetTicks = ticks;
    }
}
