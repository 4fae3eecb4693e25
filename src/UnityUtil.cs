using System;

public class UnityUtil
{
    /// <summary>
    /// Seconds as hh:mm:ss; at or below zero it shows 00:00:00.
    /// </summary>
    public static string getCountdown(int seconds)
    {
        seconds = Math.Max(seconds, 0);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }
}
