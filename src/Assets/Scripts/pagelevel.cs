/*
 * One chapter entry in the level list. init fills the title, the picture and the max-letter label
 * for chapter page, then styles the entry by comparing it with ShareClass.Pack. The current
 * chapter gets the frame sprite, a sweep animation and a progress count, and earlier chapters get
 * the tick sprite; both become opaque and interactable. selectPage makes this chapter current and
 * loads Guan.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Language;
using DG.Tweening;
public class pagelevel : MonoBehaviour
{
    private int _page;
    public Text title;//标题名
    public Image imtitle;//标题图
    public Text guige;//规格
    public Image kuang;//状态
    public Image finishim;//已完成
    public Text Tf;//当前进度
    public Transform saog;//扫光
    public Sprite gou; //正确的表示
    public Sprite k; //当前
    public void init(int page)
    {
        _page = page;
        title.text = ReadChapter.packname[page];
        imtitle.sprite = MySprite.GetScenSprite("gqtp" + (page + 1));
        string s = LanguageService.Instance.GetStringByKey("Letter Max", string.Empty);
        guige.text = string.Format("{0} {1}", ShareClass.Maxletter[page], s);
        bool state = false;
        if (page == ShareClass.Pack)
        {
            kuang.sprite = k;
            guige.color = new Color(0,0.83137255f,1);
            StartCoroutine(guanAtor());
            finishim.gameObject.SetActive(false);
            Tf.gameObject.SetActive(true);
            int finishpack = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
            int[] pack = (int[])ReadChapter.packValue(page);
            state = true;
            // pack[0] is subtracted from the FINISHNUM count and pack[1] is shown as the total: a
            // count of 47 with {40, 20} shows 7/20.
            Tf.text = string.Format("<color=#ffd500>{0}</color>/{1}", (finishpack - pack[0]).ToString(), pack[1]);
            transform.GetComponent<CanvasGroup>().alpha = 1; //当前章节
        }
        if (page < ShareClass.Pack)
        {
            finishim.sprite = gou;
            state = true;
        }
        if (state)
        {
            CanvasGroup group = transform.GetComponent<CanvasGroup>(); //有互动
            group.alpha = 1;
            group.interactable = true;
        }
    }
    IEnumerator guanAtor()
    {
        saog.gameObject.SetActive(true);
       while(true)
        {
            // From() plays the sweep from x -513 back to its current x, once every 3 seconds.
            saog.DOLocalMoveX(-513,2).From();
            yield return new WaitForSeconds(3);
        }
        
    }
    public void selectPage()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.Pack = _page;
        PreLoading.instance.loadScene("Guan");
    }
}
