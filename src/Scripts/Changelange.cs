/*
 * Language picker popup. The chosen row gets a visible frame and the selected button sprite. The
 * choice is saved and the language data reloaded only when the popup closes with a different
 * language.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;

public class Changelange : tanchuang {
	public GameObject[] kuang;
	public Image[] langIm;
	public Sprite[] btnspr;
	int type;

    public RectTransform Grid;
    public ScrollRect scrRect;

	// Use this for initialization
	void Start () {
		type = ShareClass.languageNow;
		kuang [type].SetActive (true);
		langIm [type].sprite = btnspr [1];
        // For indices above 2, the grid starts shifted up by 480.
        if (type > 2)
        {
            Grid.anchoredPosition = new Vector2(0, 480);
        }
        Invoke("scrrectactive", 0.3f);

	}
    #region  列表方式显示============
    public static void openbtn(){
		CreatPrefabsForName ("changelangue");
    }
    public void scrrectactive(){
        scrRect.enabled = true;//解决内容条相互冲突问题
    }
	#endregion
	#region 处理
	public void slect(int _type){		//刷新页面
		PlaySound.Psound.playsound (0);//播放音效
		// Clicking the current language changes nothing; otherwise the old row's frame and sprite
		// are reset before the new one is marked.
		if (type != _type) {//修改显示默认

		kuang[type].SetActive (false);
		langIm [type].sprite = btnspr [0];

			kuang[_type].SetActive (true);
			langIm [_type].sprite = btnspr [1];
			type = _type;
		} 

	}
	public void guan(){
		PlaySound.Psound.playsound (0);
        if (type != ShareClass.languageNow)
        {
			PlayerPrefs.SetInt("language", type);
			ShareClass.languageNow = type;
            ReadPuzzle.initLanguage(type);//多语言读取xml
		}

        backAction(this.transform);//
	}
	protected override void callback()
	{
		ShareClass.zhepanlset(false);
	}
	private void OnEnable()
	{
		tanchuang.nowPopup = this;
	}
	/// <summary>
	/// The back key commits the selection through guan, the same as the close button.
	/// </summary>
	public override void tyback()
	{
		base.tyback();
		guan();
	}
	#endregion
}
