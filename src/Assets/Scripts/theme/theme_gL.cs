/*
 * One level row. init labels it with the localized Level word and a one-based number, and styles
 * it by comparing its index with ShareClass.guan. ToGame stores the index and loads Game2 once the
 * fade ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class theme_gL : MonoBehaviour
{
    public SceneFadeInOut fIO;
    public Text levelT;
    public Image fzhuangtai;
    public Image PassedIm;
    public GameObject xian;

    public Sprite[] fsprite;
    private int guannum;
    public static Sprite passspr;
    
    void Start ()
    {
        fIO = Camera.main.GetComponent<SceneFadeInOut>();
	}

    public void init(int num)
    {
        guannum = num;
        string str = Language.LanguageService.Instance.GetStringByKey("Level", string.Empty);
        // No space is added, so index 0 reads as the upper-cased word followed by 1.
        levelT.text = str.ToUpper() + (num + 1).ToString();
        if (num == ShareClass.guan)
        {
            // The current level gets the highlight and the first state sprite.
            setGuang();
            fzhuangtai.sprite = fsprite[0];
            transform.GetComponent<Button>().interactable = true;
        }
        else if (num<ShareClass.guan)  
        {
            // Earlier levels show the shared pass sprite, which must be set on the static field
            // before init runs.
            PassedIm.gameObject.SetActive(true);
            PassedIm.sprite = passspr;
            fzhuangtai.sprite = fsprite[1];
            transform.GetComponent<Button>().interactable = true;
        }
        else
        {
            // Later levels are only greyed; their Button keeps whatever interactable value it
            // already had.
            levelT.color = new Color(0.5f, 0.5f, 0.5f);
        }
    }

    void setGuang()
    {
        // saoguang is found two levels up and moved into this row as its first child, so it draws
        // behind the row; there is one such object, so a later row that claims it takes it away.
        RectTransform rect = transform.parent.parent.Find("saoguang") as RectTransform;
        rect.SetParent(transform);
        rect.SetAsFirstSibling();
        rect.anchoredPosition = Vector2.zero;
        rect.gameObject.SetActive(true);
    }

    public void ToGame()
    {
        PlaySound.Psound.playsound(0);
        fIO.startFade(delegate
        {
            // guan is set inside the callback, so it changes only after the fade.
            ShareClass.guan = guannum;
            PreLoading.instance.loadScene("Game2");
        });
    }
}
