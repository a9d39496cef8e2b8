using UnityEngine;
using UnityEngine.UI;
using Language;

//看完激励视频的奖励弹窗：领取 chelue.freecoin 金币
public class jilijiangli : tanchuang
{
    public Text content;
    public Button getbtn;

    void Start()
    {
        string str = LanguageService.Instance.GetStringByKey("giftcoin", string.Empty);
        content.text = string.Format(str, chelue.freecoin);
    }

    public static void Open()
    {
        CreatPrefabsForName("jilijiangli");
    }

    public void getcoin()
    {
        PlaySound.Psound.playsound(0);
        getbtn.interactable = false;
        scjinbi.single.addcoin(chelue.freecoin, getbtn.transform);
        backAction(transform, 0.5f);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    private void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        if (getbtn.interactable)
        {
            getcoin();
        }
    }
}
