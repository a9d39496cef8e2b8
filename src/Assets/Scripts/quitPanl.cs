using UnityEngine;

//开始界面返回键：确认退出游戏
public class quitPanl : tanchuang
{
    public static void open()
    {
        CreatPrefabsForName("quit");
    }

    public void quit()
    {
        PlaySound.Psound.playsound(0);
        Application.Quit();
    }

    public void guan()
    {
        PlaySound.Psound.playsound(0);
        backAction(transform);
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
        guan();
    }
}
