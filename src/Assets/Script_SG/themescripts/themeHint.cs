/*
 * Grows and spins a theme preview, showing the sprite named by the static Value, which must be set
 * before Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class themeHint : MonoBehaviour {
	public static float size;
	public static string Value;
	public Image im;
	void Start () {

		// Size 120 gives scale 1, and 240 gives 2.
		float n = size / 120;
		transform.DOScale (n, 0.5f);
		transform.DOLocalRotate (new Vector3(0, 0, -2 * 360), 0.5f, RotateMode.FastBeyond360); //RotateMode.FastBeyond360:加360旋转 ； 旋转时间 ； 旋转轴向（这里是Z轴）
		im.sprite = MySprite.GetScenSprite (Value);
	}
}
