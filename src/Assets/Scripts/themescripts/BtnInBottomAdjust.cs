/*
 * Moves this RectTransform down by a banner height once the PlayerPrefs key "hsales" is above 0.
 * Start works out the height from the screen's density and the type. It places the object at
 * Bpos's position minus that height; if the key is not set yet, Update later shifts the current
 * position instead. hasAdjust keeps the shift to once.
 */
using UnityEngine;

public class BtnInBottomAdjust : MonoBehaviour
{
    public float HeightOfADBanner = 50;

    //0 普通的  1 底部 正好有广告栏的高度
    public int type;
    bool hasAdjust;

    public RectTransform Bpos;
    Vector2 Apos;



    void Awake()
    {
       
    }

    void Start()
    {

        float dpi = Screen.dpi;//获取的dpi 是物理dpi
        // Dividing physical dpi by 160 gives a density scale. For example, 480 dpi on a 1080-wide
        // screen gives scale 3 and width_ 360, which keeps the default 50.
        float scale = dpi / 160.0f;
        int width_ = (int)(Screen.width / scale);
        if (width_ > 800)
        {
            HeightOfADBanner = 90f;
        }

        // Type 1 adds 80 to the height, type 2 forces it to 60, and any other type keeps the
        // computed value.
        if (type == 1)
        {
            HeightOfADBanner += 80;
        }
        else if(type==2)
        {
            HeightOfADBanner =60;
        }


        float y = Bpos.anchoredPosition.y-HeightOfADBanner;

        Apos = new Vector2(Bpos.anchoredPosition.x,y);

        if (PlayerPrefs.GetInt("hsales") > 0 && hasAdjust == false)
        {

            gameObject.GetComponent<RectTransform>().anchoredPosition = Apos;
            hasAdjust = true;
            
        }
    }

    // Update is called once per frame
    void Update()
    {


        if (PlayerPrefs.GetInt("hsales") > 0 && hasAdjust == false)
        {
            Vector2 v = gameObject.GetComponent<RectTransform>().anchoredPosition;
            float y = v.y - HeightOfADBanner;
            Vector2 Apos = new Vector2(v.x,y);
            gameObject.GetComponent<RectTransform>().anchoredPosition = Apos;
            hasAdjust = true;
            
        }


    }
}
