using UnityEngine;

//一组图片(Resources/Sprite/下的资源)，按名字取；图片不在这里，每个名字是一张同名的空白图
public class SpriteScriptableObject : ScriptableObject
{
    public SpriteDir nameSpriteDir;

    public void Init()
    {
        nameSpriteDir = new SpriteDir();
    }

    public class SpriteDir
    {
        public Sprite this[string key]
        {
            get
            {
                return Resources.Load<Sprite>(key);
            }
        }
    }
}
