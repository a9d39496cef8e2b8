/*
 * Shows a localized purchase-failed message. Open instantiates the prefab named
 * PurchaseFailTanChuang, and both guan and continuePurchase close it the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using static PlaySound;
using Language;
public class PurchaseFailedTanChuang : tanchuang
{
    public Text content;
    public Text BtnText;
    public Text title;
    // Use this for initialization
    void Start()
    {
        // English phrases serve as lookup keys for LanguageService, with string.Empty passed as
        // the second argument.
        content.text=LanguageService.Instance.GetStringByKey("Store is Unavailable. Please Try Again!",string.Empty);
        BtnText.text = LanguageService.Instance.GetStringByKey("OK", string.Empty);
        title.text = LanguageService.Instance.GetStringByKey("Purchase Failed", string.Empty);
    }

    // Update is called once per frame
    void Update()
    {

    }

    //弹窗调用
    public static void Open()
    {
        CreatPrefabsForName("PurchaseFailTanChuang");
    }


    protected override void callback()
    {
        // The close callback only calls ShareClass.zhepanlset(false) and leaves the object active.
        ShareClass.zhepanlset(false);
    }

    //关闭按钮
    public void guan()
    {
        Psound.playsound(0);
        backAction(transform);
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guan();
    }

    /// <summary>
    /// Behaves exactly like guan, so the only action offered is dismissing.
    /// </summary>
    public void continuePurchase()//关闭按钮
    {
        guan();
    }

}
