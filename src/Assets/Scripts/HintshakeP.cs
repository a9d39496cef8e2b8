/*
 * Decides when the hint animation shake runs, from a miss counter shared with GameScene and an
 * idle countdown. Update calls shake on every frame while cuowunum equals 5. timenum restarts at
 * 12 on each pointer release; once timeMove runs, it falls by one per second while the overlay is
 * hidden and calls shake at 0. The ying sequence pauses while the overlay is open and restarts
 * when it closes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HintshakeP : MonoBehaviour {

    public static int cuowunum;

    protected static int timenum = 12;

    public Image yim;
    public Text hinttext;

    protected Sequence ying;
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonUp(0))
        {
            timenum = 12;
        }

        if(cuowunum == 5)
        {
            shake();
        }

    }

    private void Awake()
    {
        // Subscribed here and removed in OnDestroy, so a destroyed instance is not called back.
        ShareClass.zhepanlEvent += zhenpset;
    }

    void zhenpset(bool isopen)
    {
        if (ying != null)
        {
            if (isopen)
            {
                ying.Pause();
            }
            else
            {
                ying.Restart();
            }

        }
    }

    protected virtual void shake()
    {
        
    }

    protected void timeMove()
    {
        Invoke("timeMove", 1);
        if (ShareClass.zhepanl.activeSelf)
        {
            return;
        }
        timenum--;
        if (timenum == 0)
        {
            shake();
        }
    }

    public static void clear()
    {
        timenum = 12;
        cuowunum = 0;
    }

    private void OnDestroy()
    {
        ShareClass.zhepanlEvent -= zhenpset;
    }
}
