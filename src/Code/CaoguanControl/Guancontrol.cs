/*
 * Drives a level-list scene for the current pack: Awake registers the scene name and the shared
 * mask panel and loads its sprites. Start fills the scroll content with one level item per level
 * in the pack and scrolls toward the first unfinished one. Update brings back the coin display
 * once the special object is hidden, and the Escape key or back() returns to the "Page" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Guancontrol : MonoBehaviour
{
	public Text title;
	public Transform guan;
	public RectTransform cont;
	public RectTransform rects;
	public GameObject zhepanl;
	public GameObject speobj;
	void Awake()
	{
		ShareClass.scen = "Guan";
			ShareClass.zhepanl = zhepanl;	
        MySprite.initScenSprite("yuan");
	}

	void Start()
	{
		// Hidden here; Update shows it again once speobj is inactive.
		scjinbi.single.gameObject.SetActive(false);
        int packnow = ShareClass.Pack;
        title.text = ReadChapter.packname[packnow];
        // The pack value holds the first global level number at index 0 and the level count at
        // index 1.
        int[] value = (int[])ReadChapter.packValue(ShareClass.Pack);
        int startnum = value[0];
        int numberp = value[1];
        for (int i = 0; i < numberp; i++)
		{
			Transform g = Instantiate(guan);
			g.SetParent(cont);
			g.localScale = Vector3.one;
			Guanlevel g1 = g.GetComponent<Guanlevel>();
            // Each item gets its global level number plus a 1-based position inside the pack.
            g1.set(startnum+ i, i + 1);
        }
		// Each row is 230 units tall, so this is how far the content can scroll; a negative value
		// means every level already fits in the view.
		float offsetheight = 230 * numberp - rects.rect.height;
		if (offsetheight < 0)
			return;
        // Finished count turned into an index within this pack; when the pack is fully finished,
        // scrolling is skipped.
        int finishguan = PlayerPrefs.GetInt(ShareClass.FINISHNUM) - startnum;
		if (finishguan >= numberp)
			return;
		// Example: 10 levels in a 1000-unit view give a limit of 1300; 7 finished gives 1610,
		// which is clamped to 1300.
		float offset = 230 * finishguan;
		if (offset > offsetheight)
			offset = offsetheight;
		cont.anchoredPosition = new Vector2(0, offset);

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
            PreLoading.instance.loadScene("Page");
		}
	}

	public void back()
	{
		PlaySound.Psound.playsound(0);
		PreLoading.instance.loadScene("Page");
	
	}
}
