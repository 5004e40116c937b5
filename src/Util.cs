using System.Collections;
using UnityEngine;

public static class Util
{
    /// <summary>
    /// Yields frames until that much real time has passed, so it also runs while the game is paused.
    /// </summary>
    public static IEnumerator WaitForSecondsRealTime(float seconds)
    {
        float endTime = Time.realtimeSinceStartup + seconds;
        while (Time.realtimeSinceStartup < endTime)
        {
            yield return null;
        }
    }
}
