/*
 * Shows a theme cell's sprite, which setValue loads by name and then tints by type code, storing
 * value and type on the base.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vthemes : ValueParent
{
	public Image valueim;
	void Awake()
	{
		fade = 0.5f;
		vsize = 190;
		rect = transform.GetComponent<RectTransform>();
       
    }


	public override void kuanforyd(int n)
	{
		kuang.gameObject.SetActive ( n != 0);
	}

	public override void setValue(string str, int type)
	{
		if (str != string.Empty)
        {
			xingpanl.SetActive (false);
			valueim.sprite = MySprite.GetScenSprite (str);//改变value的值
		}
		if (type == 1)
        {
			valueim.color = new Color (1, 1, 1, 0.5f);
		}
        else if (type == 2)
        {
			valueim.color = Color.white;
		}
        else if(type!=3)
        {
            valueim.color = Color.clear;

        }

        // Type 3 keeps the stored value and the current tint, so it changes only Vtype and, if a
        // name is given, the sprite.
        if(type!=3)
        value = str;
		Vtype = type;
	}


}
