/*
 * Runs a one-shot guide popup around the buy-key button, which startYd creates as the "buyKeyYd"
 * prefab once a stored threshold is reached. Start moves keyPanl and the buy button from their
 * parents into this popup and pulses shou. btnbuy calls game.buykeyAction, and moveAfter then
 * returns both to their parent. moveAfter also lifts the first getkeylist entry into the popup
 * with a formatted message and makes the popup's button interactable. guanbi puts that entry back
 * under keyPanl and hides the popup and the mask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class buyKeyYd: tanchuang
{
    private gameCtroP game;
    private Transform Keyparent;
    private Transform keyPanl;
    Sequence Saction;
    public Transform shou;
    public Transform freeobj;
    public Text content;
    public static bool flag = false;
    private Button thisbtn;
    public static buyKeyYd single = null;
    private Transform buybtn;
    private GameObject buycoin;
    private static bool isYd()
    {

        // The first call only records the threshold and returns false: below 16 it stores 16,
        // otherwise guan+5, so guan 20 stores 25.
        if (!PlayerPrefs.HasKey("buykeyyd4_6"))
        {
            int num = 16 - ShareClass.guan;
            if (num > 0)
            {
                num = 16;
                //现在还没超过16
                PlayerPrefs.SetInt("buykeyyd4_6",num);
            }
            else
            {

                num = ShareClass.guan + 5;
                PlayerPrefs.SetInt("buykeyyd4_6", num);
            }
            return false;
        }
        if (!ShareClass.isUseLfAndLH52Vs43)
            return false;
        // -1 marks the guide as already shown, so it can return true at most once.
        int pd = PlayerPrefs.GetInt("buykeyyd4_6");
        if (pd < 0)
            return false;
        if (pd <= ShareClass.guan)
        {
            PlayerPrefs.SetInt("buykeyyd4_6",-1);
            return true;
        }
        return false;
    }
    void Start()
    {
        single = this;
        game = GameScene.single as gameCtroP;
        keyPanl = valueKeyarry.single.keyPanl;
        Keyparent = keyPanl.parent;
        thisbtn = transform.GetComponent<Button>();
        // Finishes any running tween on keyPanl before it is reparented.
        keyPanl.DOComplete();
        keyPanl.SetParent(transform);
        // Where the buy button and its coin sit in the hierarchy depends on ShareClass.Theme.
        if (ShareClass.Theme != 0) {
            buybtn = game.buykeyobj.transform.parent;
            buycoin = buybtn.Find("coin").gameObject;
        }else {
            buybtn = game.buykeyobj.transform;
            buycoin = buybtn.Find("parent/coin").gameObject;
        }
        buycoin.SetActive(false);
        buybtn.SetParent(transform);
        freeobj.SetParent(buybtn);
        freeobj.localPosition = Vector2.zero;
        gameObject.SetActive(true);
        ShareClass.zhepanlset(true);
        Saction = DOTween.Sequence();
        shou.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        Saction.Append(shou.DOScale(.95f, 0.5f));
        Saction.Append(shou.DOScale(1.05f, 0.5f));
        // Loops forever, scaling shou between 1.05 and 0.95 every half second, until btnbuy kills
        // the sequence.
        Saction.SetLoops(-1);
        Saction.OnPause(() => { shou.localScale = Vector2.one; });
        content.text = Language.LanguageService.Instance.GetStringByKey("KeyFrequencyYd0", string.Empty);
    }

    public static void startYd()
    {
        flag = isYd();
        if (!flag)
            return;        
        tanchuang.CreatPrefabsForName("buyKeyYd", 0f, false);
    }

    public void btnbuy() {
        Saction.Kill();
        flag = false;
        PlayerPrefs.SetInt("buykeynumlevel4_6",ShareClass.guan);
        content.transform.parent.gameObject.SetActive(false);
        game.buykeyAction();
		StartCoroutine(moveAfter());
	}

	public IEnumerator moveAfter() {
		// Waits 0.5 seconds and hides freeobj, then waits 0.4 more before putting keyPanl back
		// first among Keyparent's children and restoring the buy button and its coin.
		yield return new WaitForSeconds(0.5f);
        freeobj.SetParent(transform);
        freeobj.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        keyPanl.SetParent(Keyparent);
        keyPanl.SetAsFirstSibling();
        buybtn.SetParent(Keyparent);
        buycoin.SetActive(true);
        content.transform.parent.gameObject.SetActive(true);
        KeyParent kp = game.getkeylist[0];
        kp.transform.SetParent(transform);
        kp.yingactive(true);
        string str = Language.LanguageService.Instance.GetStringByKey("KeyFrequencyYd1", string.Empty);
        content.text = string.Format(str, kp.tvalue, kp.NuminG);
        thisbtn.interactable = true;
    }

    public void guanbi() {
		PlaySound.Psound.playsound(0);
		// Reverses what moveAfter did to the first getkeylist entry.
		game.getkeylist[0].transform.SetParent(keyPanl);
		game.getkeylist[0].yingactive(false);
		gameObject.SetActive(false);
        ShareClass.zhepanlset(false);
    }

    void OnEnable() {
        nowPopup = this;
    }

    public override void tyback()
    {
        // Back handling is ignored until thisbtn is interactable, which moveAfter sets.
        if (thisbtn.interactable)
        {
            base.tyback();
            guanbi();
        }
    }
}
