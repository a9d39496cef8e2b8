/*
 * Fits the BoxCollider2D to the RectTransform size on Start, so mouse events cover the visible
 * area, and shows sp[1] while pressed and sp[0] after release.
 */
using UnityEngine;
using UnityEngine.UI;

public class themebtn : MonoBehaviour
{
    public Sprite[] sp;
    public Image im;

	void Start ()
    {
        BoxCollider2D box = transform.GetComponent<BoxCollider2D>();
        RectTransform rect = transform.GetComponent<RectTransform>();
        Vector2 size = rect.sizeDelta;
        box.size = size;
	}

    void OnMouseDown()
    {
        im.sprite = sp[1];
    }

    void OnMouseUp()
    {
        im.sprite = sp[0];
    }

}
