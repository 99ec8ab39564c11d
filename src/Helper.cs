/*
 * Turns a second count into two-digit hours and minutes, dropping leftover seconds: 3725 gives 62
 * minutes, so "01:02".
 */
using UnityEngine;

public static class Helper
{
    public static string SecondsToTime(float seconds)
    {
        int minutes = ((int)seconds) / 60;
        int hours = minutes / 60;
        minutes = minutes % 60;
        // <hours>:<minutes>
        return string.Format("{0:00}:{1:00}", hours, minutes);
    }
}
