/*
 * Test-mode log panel: setStr appends lines to the content text, zhank toggles panl and its button
 * label, and clear shows a stored count and empties testEvent's shared list.
 */
using UnityEngine;
using UnityEngine.UI;

public class cheshiEvent : MonoBehaviour {

    public GameObject panl;
    public Text content;

    private bool zhankf;
    public Text zk;
	// Use this for initialization
	void Start () {
        if (!ShareClass.TestMode)
        {
            gameObject.SetActive(false);
        }
	}
	
	
    public void clear()
    {
        content.text = string.Format("slipping num:{0}",PlayerPrefs.GetInt("skiplevelnum4_4"));
        testEvent.strlist.Clear();
    }

    public void zhank()
    {
        // zhankf starts false, so the first call shows panl.
        zhankf = !zhankf;
        panl.SetActive(zhankf);
        zk.text = !zhankf ? "展开" : "关闭";
    }

    public void setStr(string str)
    {
        string oldText = content.text;
        // Avoids a leading newline when the panel is still empty.
        if (oldText != string.Empty)
        {
            content.text = content.text + "\n" + str;

        }
        else
        {
            content.text = str;
        }
    }

}
