/*
 * Shows a string in text, hides jibText, and counts every call in the shared static total.
 */
using UnityEngine;
using UnityEngine.UI;

public class Etextps : MonoBehaviour
{
    public Text text;//具体的text
    public Text jibText;//说明的text

    public static int total=0;
    public void setValue(string str) {
        text.text = str;
        jibText.gameObject.SetActive(false);
        total++;
    }
}
