/*
 * Switches the sprites of five buttons and four images, and the color of one text, between
 * numbered visual themes. Start stores the instance in the static single field and applies theme 2
 * when ShareClass.Theme is 2. changeTheme loads the theme sprite asset, calls Init before any
 * lookup, then fetches each sprite by a name built from a part name and the theme number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Theme_change : MonoBehaviour
{
    public Button shufflebtn;
    public Button epbtn;
    public Button hintBtn;
    public Button mulhintbtn;
    public Button buyKeybtn;
    public Text multext;

    public Image hintdeng;
    public Image hintyin;
    public Image bj;
    public Image duck;

    public static Theme_change single;
    private SpriteScriptableObject sso;
    private int type = 1;

    void Start()
    {
        single = this;
        if (ShareClass.Theme == 2)
        {
            changeTheme(2);
        }
    }

    public void changeTheme(int _type)
    {
        // type starts at 1, so changeTheme(1) on a fresh instance returns here without loading
        // anything.
        if (type == _type)
        {
            return;
        }
        type = _type;
        sso = Resources.Load<SpriteScriptableObject>("Sprite/theme");
        sso.Init();
        // Names follow theme-<part>-0<type>, so theme 2 gives theme-duck-02.
        duck.sprite = sso.nameSpriteDir[string.Format("theme-duck-0{0}", type)];
        bj.sprite = sso.nameSpriteDir[string.Format("theme-bj-0{0}", type)];
        hintdeng.sprite = sso.nameSpriteDir[string.Format("theme-deng-0{0}", type)];  
        hintyin.sprite = sso.nameSpriteDir[string.Format("theme-dengyin-0{0}", type)];
        changebtn(shufflebtn, "shuff");
        changebtn(hintBtn, "hint");
        changebtn(epbtn, "Bonus");
        changebtn(mulhintbtn, "mulhint");
        changebtn(buyKeybtn, "buykey");
        if (type == 1)
        {  
            multext.color = new Color(187f / 255, 116f / 255, 0);
        }
        else
        {
            multext.color = new Color(79f / 255, 163f / 255, 0);
        }
    }

    private void changebtn(Button btn,string str)
    {
        // For part shuff and theme 2 the normal sprite is theme-shuff1-02 and the pressed one
        // theme-shuff2-02; the highlighted and disabled states reuse the normal sprite.
        Sprite d1 = sso.nameSpriteDir[string.Format("theme-{0}1-0{1}", str, type)];
        Sprite d2 = sso.nameSpriteDir[string.Format("theme-{0}2-0{1}", str, type)];
        btn.GetComponent<Image>().sprite = d1;
        SpriteState spstate = new SpriteState();
        spstate.highlightedSprite = d1;
        spstate.pressedSprite = d2;
        spstate.disabledSprite = d1;
        btn.spriteState = spstate;
    }
}
