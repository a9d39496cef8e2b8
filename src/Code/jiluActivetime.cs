/*
 * Counts the seconds the game runs, keeping the total in a static field stored in PlayerPrefs
 * under "activetime". The counter runs only when languageNow is 0. Every 7200 accumulated seconds,
 * two hours, it sends a report. The total is saved when the object is destroyed and when the app
 * pauses.
 */
using UnityEngine;
using System.Collections;

public class jiluActivetime : MonoBehaviour
{
    public static int totaltime;

    void Start()
    {
        totaltime = PlayerPrefs.GetInt("activetime");
        if (ShareClass.languageNow == 0)
        {
            StartCoroutine(timerun());
        }
    }

    IEnumerator timerun()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            totaltime++;
            // Counts total time, so a report can come right after a restart if the saved value is
            // just below a multiple of 7200.
            if (totaltime % 7200 == 0)
            {
                StasticsReporter.reportLevelReach();
            }
        }
    }

    void OnDestroy()
    {
        PlayerPrefs.SetInt("activetime", totaltime);
    }

    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            PlayerPrefs.SetInt("activetime", totaltime);
        }
    }
}
