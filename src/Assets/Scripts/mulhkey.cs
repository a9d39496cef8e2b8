/*
 * One selectable letter key. Setting Value shows the character as a themed sprite or as plain
 * text, depending on the saved Themetype, and activates the key. The static selectKey keeps a
 * single key highlighted, and a click hands the character to Mulhint.single. On enable, the key
 * squares itself and scales its highlight frame to match.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class mulhkey : MonoBehaviour {
    private char _value;
    public GameObject kuang;
    public Transform v;
    static mulhkey selectKey ;
    public char Value
    {
        get
        {
            return _value;
        }
        set
        {
            _value = value;
            if (PlayerPrefs.GetInt("Themetype")!=0)
            {
                transform.GetComponent<Image>().sprite=MySprite.GetScenSprite(_value.ToString());
            }
            else
            {
                v.GetComponent<Text>().text = _value.ToString();
            }
            gameObject.SetActive(true);
        }
    }
    private void select(bool f)
    {
      kuang. SetActive(f);
    }
    public void btn()
    {

        resatrt();
        selectKey = this;
        select(true);
        Mulhint.single.seletkey = _value;
    }
    public static void resatrt()
    {
        if (selectKey != null)
        {

            selectKey.select(false);
        }
    }
    void OnEnable()
    {
        StartCoroutine(fitsize());
    }
   IEnumerator fitsize()
    {
        // Waits until the end of the frame so layout has sized the rect before its width is copied
        // into its height.
        yield return new WaitForEndOfFrame();
       RectTransform rect= transform as  RectTransform;
        Vector2 size = rect.sizeDelta;
        size.y = size.x;
       rect.sizeDelta = size;
        Transform ktran = kuang.GetComponent<Transform>();
        if (PlayerPrefs.GetInt("Themetype")==0)
        {
            // The frame scales against a base of 120 for Themetype 0 and 190 otherwise, so a
            // 240-wide key scales by 2 or by about 1.26.
            ktran.localScale = Vector3.one * size.x / 120;
        }
        else
        {
            ktran.localScale = Vector3.one * size.x / 190;
        }
       
    }
}
