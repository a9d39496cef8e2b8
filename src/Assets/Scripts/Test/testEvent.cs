/*
 * Keeps test event strings in a static list and mirrors them into a cheshiEvent panel that Start
 * spawns; Gaevent may run before any instance exists, and Start then shows every stored line at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;

public class testEvent : MonoBehaviour {

    public  Transform prb;
    public static List<string> strlist = new List<string>();
    cheshiEvent cs;
    static testEvent single;

	// Use this for initialization
	void Start () {
        if (!ShareClass.TestMode)
        {
            enabled = false;
            return;
        }
        Transform tran = Instantiate<Transform>(prb, transform, true);
        tran.localScale = Vector3.one;
        tran.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;

        cs = tran.GetComponent<cheshiEvent>();
        string all = string.Join("\n", strlist.ToArray());
        // Assigned after cs, so Gaevent forwards through a panel already set up.
        single = this;
        cs.setStr(all);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public static void Gaevent(string str)
    {
        if (!ShareClass.TestMode)
        {
            return;
        }
        // Stored even with no panel yet, so a later Start shows it.
        strlist.Add(str);
        if (single!=null)
        {
            single.cs.setStr(str);
        }
    }
}
