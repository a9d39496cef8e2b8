/*
 * Draws the rubber-band line from the last anchored point to the finger, and scrolls four
 * background strips sideways in a loop. setPoint places this rect and turns on tracking. While
 * exactly one touch is active, cancao follows the touch and xiuzhen stretches and rotates this
 * rect toward it. Lifting the finger hides the line.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Xline : MonoBehaviour {
    public List<RectTransform > rtran;
    public RectTransform cancao;
    private Vector3 position;
    public bool havep;
    private RectTransform mRec;
	void Start () {
        mRec = transform.GetComponent<RectTransform>();
        move();
    }
	
	void Update () {
        
        if (Input.touchCount == 1)
        {


           
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
                cancao.position = position;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
                cancao.position = position;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Once deactivated, Update stops running until setPoint reactivates the object.
                gameObject.SetActive(false);
                havep = false;
            }
            if (havep)
            {
                xiuzhen();
            }
        }
    }
    void xiuzhen()
    {
        Vector2 a = cancao.anchoredPosition;
        Vector2 b = mRec.anchoredPosition;
        Vector2 c = a - b;
        // This treats both anchored positions as if they share one space. For c = (3, 4), the line
        // rotates to about 53.13 degrees and its width becomes 5, with a fixed thickness of 4.
        float degre = Mathf.Atan2(c.y, c.x) * 180 / Mathf.PI;
        float size = Mathf.Sqrt(c.y * c.y + c.x * c.x);
        mRec.sizeDelta = new Vector2(size, 4);
        transform.rotation = Quaternion.Euler(0, 0, degre);
    }
    public void setPoint(Vector2 vec)
    {
        transform.GetComponent<RectTransform>().anchoredPosition = vec;
        gameObject.SetActive(true);
        havep = true;
    }
    void move()
    {
        for (int i = 0; i < 4; i++)
        {
            // Strips start at anchored x -700, 0, 700 and 1400. All four tweens start together,
            // and each moves its strip's local x to 700 times its index over 10 seconds.
            rtran[i].anchoredPosition = new Vector2(-700 + i * 700, 0);
        }
       Sequence se = DG.Tweening.DOTween.Sequence();
        for (int i = 0; i < 4; i++)
        {
            se.Insert(0,rtran[i].transform.DOLocalMoveX(700 * i, 10).SetEase(DG.Tweening.Ease.Linear));
        }
        // At the end of each loop, the last strip is moved back to -700 and to the front of the
        // list.
        se.AppendCallback(delegate {
           RectTransform rec= rtran[3];
           rec.anchoredPosition = new Vector2(-700, 0);
            rtran.RemoveAt(3);
            rtran.Insert(0, rec);
        });
        se.SetLoops(-1);
    }

}
