/*
 * A key tile in the theme game. OnEnable sizes the tile and its collider by keynum, and setting
 * tvalue loads its sprite and calls tiaoz. gaibianzt selects or deselects a key: it adds or
 * removes an anchor point on the static path guixian, which all keys share, tints the button, and
 * refreshes the scene's text. clear deselects every key in keys and empties the list.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kthemes : KeyParent
{
    string v;
    public Image btn;
    public static GUIBezierPath guixian;
    BoxCollider2D box2d;
    public ParticleSystem[] lizi;
    void Awake()
    {
        box2d = transform.GetComponent<BoxCollider2D>();
    }
    void OnEnable()
    {

        float n = 0.95f;
        float kuangsize = 190f;
        // keynum 7 gives a 0.90 scale and a 130 collider; any other value gives 0.95 and 190.
        if (keynum == 7)
        {

            n = 0.90f;
            kuangsize = 130f;
        }

        transform.localScale = new Vector3(n, n, 1);
        box2d.size = new Vector2(kuangsize, kuangsize);

    }
    public override string tvalue
    {
        set
        {
            v = value;
            btn.sprite = MySprite.GetScenSprite(v);
            tz = true;
            tiaoz();
        }

        get { return v; }
    }

    public override void gaibianzt(int type)
    {



        if (type == 0)
        {
            Kthemes.guixian.removeAnchorPoint();
            btn.color = Color.white;
        }
        else
        {
            Vector3 pos = transform.localPosition;
            // The anchor point is the tile's local position with z forced to -10.
            pos.z = -10;
            Kthemes.guixian.addAnchorPoint(pos);

            btn.color = new Color(200 / 255f, 200 / 255f, 200 / 255f, 200 / 255f);

        }
        GameScene.single.xText.gengxingtext();
    }
    public override void keySetForbuy(bool flag)
    {
        if (flag)
        {
            btn.color = new Color(200 / 255f, 200 / 255f, 200 / 255f, 200 / 255f);
        }
        else
        {
            btn.color = Color.white;
        }

    }

    public override void clear()
    {
        // Each gaibianzt(0) removes one anchor point, so the path loses one point per listed key
        // before the list is cleared.
        foreach (Kthemes k in keys)
        {

            k.gaibianzt(0);


        }
        keys.Clear();
    }
    public void lizibof()
    {
        lizi[0].Play();
        lizi[1].Play();
    }
}
