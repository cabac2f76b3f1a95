/*
 * Converts between DateTime and whole seconds since the Unix epoch, ignoring DateTimeKind; NotSet
 * is the instant at Int32.MinValue seconds, used as a no-value marker.
 */
using System;

public static class UnixTime
{
    public static DateTime NotSet()
    {
        return FromUnixTime(Int32.MinValue);
    }

    public static int ToUnixTime(DateTime lpUnixDateTime)
    {
        TimeSpan elapsedTime = lpUnixDateTime - new DateTime(1970, 1, 1);
        return (int)elapsedTime.TotalSeconds;
    }

    public static DateTime FromUnixTime(int timestamp)
    {
        DateTime start = new DateTime(1970, 1, 1);
        return start.AddSeconds((double)timestamp);
    }
}
