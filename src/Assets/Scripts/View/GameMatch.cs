using UnityEngine;

//画布按1080x1920设计，适配屏幕较窄的一边：屏幕在画布单位下的大小
public class GameMatch
{
    public static Vector2 canvasSize
    {
        get
        {
            float h = 1080f * Screen.height / Screen.width;
            if (h >= 1920f)
            {
                return new Vector2(1080f, h);
            }
            return new Vector2(1920f * Screen.width / Screen.height, 1920f);
        }
    }
}
