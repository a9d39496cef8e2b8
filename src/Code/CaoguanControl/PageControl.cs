/*
 * Builds the pack-selection scene: Awake clears the current pack, shares the mask panel and loads
 * the scene's sprites. Start sizes the scroll content from the pack count, creates one page panel
 * per page and scrolls to the page holding the current pack. Escape closes an open popup first,
 * otherwise it and back() load the "Start" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PageControl : MonoBehaviour
{
	public GameObject zhepanl;
	public RectTransform rectS;
	public RectTransform cont;
	public GameObject speobj;
	public Transform page;
	void Awake()
	{
		ReadChapter.packNow(-1);
		ShareClass.zhepanl = zhepanl;	
		ShareClass.scen = "Page";
        MySprite.initScenSprite("Slect");
	}

	void Start()
	{
		float height = rectS.rect.height;
		float offheight = 20;
		scjinbi.single.gameObject.SetActive(false);
		// Packs past the first two are grouped four to a page. Example: Packnum 11 gives 9 packs,
		// so 3 pages with 1 left over.
		int pagenum = (ShareClass.Packnum - 2) / 4 + 1;
		int left = (ShareClass.Packnum - 2) % 4;
		// Fixed top and bottom parts plus 1050 per full page; for the example this is 650 + 2100 +
		// 340 = 3090.
		int contheight = 650 + 1050 * (pagenum - 1) + 340;
		if (left > 0)
		{
			pagenum += 1;
			// A partial page adds 290 plus 190 per leftover pack; the example becomes 4 pages and
			// 3090 + 480 = 3570 tall.
			contheight += 290 + 190 * left;
		}

		cont.sizeDelta = new Vector2(1080, contheight);
		for (int i = 0; i < pagenum; i++)
		{
			Transform g = Instantiate(page);
			g.SetParent(cont);
			g.localScale = Vector2.one;
			pangePanl p = g.GetComponent<pangePanl>();
			p.setNum(i);
		}
		if (ShareClass.Pack > 1)
		{
			// Scrolls to the start of the page that holds the current pack; packs 0 and 1 keep the
			// default offset of 20.
			offheight = 630 + 1050 * ((ShareClass.Pack - 2) / 4);
		}
		// Clamped so the view never scrolls past the end of the content.
		if (offheight > (contheight - height))
		{
			offheight = contheight - height;
		}
		cont.anchoredPosition = new Vector2(0, offheight);

	}

	void Update()
	{
		if (!speobj.activeSelf && !scjinbi.single.gameObject.activeSelf)
			scjinbi.single.gameObject.SetActive(true);
		if (Input.GetKeyDown(KeyCode.Escape))
		{
            if (tanchuang.ishaveNowPopup())
            {
                tanchuang.nowPopup.tyback();
                return;
            }
            PreLoading.instance.loadScene("Start");
		}
	}

	public void back()
	{
		PlaySound.Psound.playsound(0);
		PreLoading.instance.loadScene("Start");
		
	}
}
