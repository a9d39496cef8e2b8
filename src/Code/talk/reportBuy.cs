using UnityEngine;

/// <summary>
/// Records a purchase flow and its type, taken from str, in the reporter's static state, then
/// reports the buy type and the button.
/// </summary>
public class reportBuy : MonoBehaviour {

    public string str;

    public void button()
    {
        StasticsReporter._buy = true;
        StasticsReporter._buytype = str;
        StasticsReporter.reportBuytype(0);
        StasticsReporter.reportGamebtn(str);
    }
  
}
