/*
 * Test console that reads a number or a country code from a text field and writes it into game
 * state. Numbers under 100 go to PlaySound.setValue. Multiples of 100 add that many coins, and
 * other numbers set the finished and current level. Both larger cases also set the daily level to
 * the number minus 100; e.g. 300 adds 300 coins and sets daily level 200.
 */
using UnityEngine.UI;
using UnityEngine;

public class cheluetest : MonoBehaviour {

    public Text t;

    public void button () {

        string str = t.text;
        t.text = string.Empty;
        str = str.Trim();
        // Text that is not an integer makes Parse throw, and the catch treats it as a country
        // code.
        try
        {
            int n = int.Parse(str);
            if (n < 100)
            {
                PlaySound.Psound.setValue(n);
                return;
            }
            if (n % 100 == 0)
            {
                scjinbi.single.addcoin(n);
            }
            else
            {
                PlayerPrefs.SetInt(ShareClass.FINISHNUM, n);
                PlayerPrefs.SetInt(ShareClass.NOWL, n);
            }
            PlayerPrefs.SetInt(ShareClass.DAILYLEVEL, n - 100);
        }
        catch
        {
            PlayerPrefs.SetString("Contry", str.ToLower());
            testEvent.Gaevent("国家:"+str.ToLower());
            // The country is stored either way; the group assignments below run only in test mode.
            if (!ShareClass.TestMode)  
            {
                return;
            }
            PlayerPrefs.DeleteKey("discounttype4_6");
            // One draw from 0 to 99 picks the groups: n % 3 gives group 0, 1 or 2, and n % 2 gives
            // 0 or 1.
            int n = Random.Range(0, 100);
            if (NewCelue.single.IsTestWordContry())
            {
                int rand = n % 3;
                PlayerPrefs.SetInt("wordtest5_1", rand);
                StasticsReporter.reportWordPlayerTest(rand);
            }
            if (str.ToLower() == "in")
            {
                PlayerPrefs.DeleteKey("discounthinttime4_4");
                int type = n % 2;
                PlayerPrefs.SetInt("discounttype4_6", type);
                StasticsReporter.reportHintDiscountUser();
            }
            if (str.ToLower() == "ca" || str.ToLower() == "gb")
            {
                // ca and gb draw a fresh number from 0 to 999 for the luck wheel group.
                n = Random.Range(0, 1000);
                int type = n % 2;
                PlayerPrefs.SetInt("testluckwheel4_7", type);
                StasticsReporter.ReportTestLuckPlayers(type);
            }
            if (NewCelue.IsTestDailyContry())
            {
                int ran = Random.Range(0, 1000);
                PlayerPrefs.SetInt("dailytype4_7",ran%2);
                StasticsReporter.reportDailyPlayers();           
            }
            NewCelue.single.TestMode5_0();
        }
    }
}
