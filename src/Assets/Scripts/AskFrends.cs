using UnityEngine;

//问朋友：把这一关分享出去(手机的分享)，type 0 文字带链接，其它 截图配文字
public class AskFrends
{
    public static readonly AskFrends Single = new AskFrends();

    public void askAction(int type)
    {
        StasticsReporter.reportAskFriendsTimes();
        string content = type == 0 ? NewCelue.single.getAskFrendcontent() : NewCelue.single.getAskFrendImcontent();
        if (ShareClass.IfNotAndroid())
        {
            return;
        }
        AndroidJavaClass ajc = new AndroidJavaClass("com.renvivex.myfc.MainActivity");
        ajc.CallStatic("share", type, content);
    }
}
