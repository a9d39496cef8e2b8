using UnityEngine;

//按名字取图片：当前语言的一组(Sprite/语言号)，当前场景的一组(initScenSprite选的)
public class MySprite
{
    static SpriteScriptableObject scenSprites;
    static SpriteScriptableObject langueSprites;
    static int langue = -1;

    static SpriteScriptableObject load(string name)
    {
        SpriteScriptableObject sso = Resources.Load<SpriteScriptableObject>("Sprite/" + name);
        sso.Init();
        return sso;
    }

    public static void initScenSprite(string name)
    {
        scenSprites = load(name);
    }

    public static Sprite GetScenSprite(string name)
    {
        return scenSprites.nameSpriteDir[name];
    }

    public static Sprite GetLanguesprite(string name)
    {
        if (langue != ShareClass.languageNow)
        {
            langue = ShareClass.languageNow;
            langueSprites = load(langue.ToString());
        }
        return langueSprites.nameSpriteDir[name];
    }
}
