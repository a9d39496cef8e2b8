/*
 * Shows a countdown badge for a lucky-day discount and sets the hint price factor hintc. On
 * enable, a coroutine updates the remaining time to NewCelue's stop time once per second as
 * hh:mm:ss. When 24 hours or more remain, or the time has run out, it stores today's date under
 * discounthinttime4_4 and hides itself. Mulhint refreshes its text whenever the badge starts or
 * stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lucktime : MonoBehaviour
{
    public float hintc = 1;
    public Text time;
    public Discount hintdiscount;
    public static lucktime single;
    private void Awake()
    {
        single = this;
        if (!Discount.isluckday() || !PlayerPrefs.HasKey("discounthinttime4_4"))
        {
            gameObject.SetActive(false);
        }
    }
    private void OnEnable()
    {
        StartCoroutine(runtime());
        hintcoin();
        if (Mulhint.single != null)
            Mulhint.single.replaceText();
    }
    void hintcoin()
    {
        int type = PlayerPrefs.GetInt("discounttype4_6");
        // An odd discount type gives a factor of 0.5; an even type, including the default of 0
        // when unset, gives 0.8.
        hintc = type % 2 != 0 ? 0.5f : 0.8f;
    }
    IEnumerator runtime()
    {
        var stop = NewCelue.single.DiscountStoptime();
        var wtime = new WaitForSeconds(1);
        while (true)
        {
            var ts = stop - System.DateTime.Now;
            // Stopping at 24 hours or more keeps ts.Hours, which runs 0–23, true to the full
            // remaining time.
            if (ts.TotalHours >= 24 || ts.TotalSeconds <= 0)
            {
                PlayerPrefs.SetString("discounthinttime4_4", System.DateTime.Now.ToShortDateString());
                gameObject.SetActive(false);
                break;
            }
            time.text = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
            yield return wtime;
        }
        if (Mulhint.single != null)
            Mulhint.single.replaceText();
    }
    public void openPanl()
    {
        // Does nothing if the badge is already shown; otherwise it shows only while
        // Discount.Isopen holds.
        if (gameObject.activeSelf)
        {
            return;
        }
        if (Discount.Isopen())
        {
            gameObject.SetActive(true);
        }
    }
}
