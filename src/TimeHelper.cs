/*
 * Formats a count of seconds as two-digit hours, minutes and seconds, with or without unit
 * letters.
 */
using System;
using UnityEngine;


public static class TimeHelper
{
    public static string TimeCooldown(int timeSecond)
    {
        // Hours is the hour part within a day, so days are dropped. For example, 90061 seconds (1
        // day, 1h 1m 1s) gives 01:01:01.
        TimeSpan t = TimeSpan.FromSeconds(timeSecond);
        string timeCooldown = string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
        return timeCooldown;
    }

    public static string TimeCooldownWithUnit(int timeSecond)
    {
        TimeSpan t = TimeSpan.FromSeconds(timeSecond);
        string timeCooldown = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds);
        return timeCooldown;
    }
}
