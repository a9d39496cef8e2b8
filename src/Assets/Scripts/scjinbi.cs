using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//the coin counter of the scene; the coins are kept in the "Totalcoin" pref
public class scjinbi : MonoBehaviour
{
    public static scjinbi single;
    public Text cointext;

    private int shown;      //the number the counter shows
    private int siblingIndex;

    public int coin
    {
        get { return PlayerPrefs.GetInt("Totalcoin"); }
    }

    void Awake()
    {
        single = this;
        AddFast();
    }

    //n coins more (less if n < 0); coins won are counted in after delay, as if coming from from;
    //flag: the counting of earlier coins is finished first
    public void addcoin(int n, Transform from = null, float delay = 0f, bool flag = true)
    {
        if (n < 0)
        {
            taskInformation.instance.TotalCoinsCost -= n;
        }
        PlayerPrefs.SetInt("Totalcoin", coin + n);
        if (n <= 0 || from == null)
        {
            AddFast();
            return;
        }
        if (flag)
        {
            AddFast();
            shown -= n;
            show();
        }
        StartCoroutine(countin(n, delay));
    }

    IEnumerator countin(int n, float delay)
    {
        yield return new WaitForSeconds(delay);
        int step = Mathf.Max(1, n / 10);
        for (int added = 0; added < n; added += step)
        {
            shown += Mathf.Min(step, n - added);
            show();
            yield return new WaitForSeconds(0.05f);
        }
    }

    //the counter shows all the coins now
    public void AddFast()
    {
        StopAllCoroutines();
        shown = coin;
        show();
    }

    //above the popup mask
    public void tuxian()
    {
        siblingIndex = transform.GetSiblingIndex();
        transform.SetAsLastSibling();
    }

    //back in place
    public void fuwei()
    {
        transform.SetSiblingIndex(siblingIndex);
    }

    //coins bought: added even when no counter is on screen
    public static void bucAddcoin(int n)
    {
        if (single != null)
        {
            single.addcoin(n);
        }
        else
        {
            PlayerPrefs.SetInt("Totalcoin", PlayerPrefs.GetInt("Totalcoin") + n);
        }
    }

    void show()
    {
        cointext.text = shown.ToString();
    }
}
