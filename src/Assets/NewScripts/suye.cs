/*
 * Turns finished levels into a leaf count and a tree growth stage for display. getTreeNum maps
 * FINISHNUM to leaves at rising rates, and Grow maps leaves to stages 1 to 19 by thresholds taken
 * from levelnum. The count and stage are static, shared by every instance. Refresh recomputes them
 * in the first Awake and on each ShareClass.changeEvent, and the properties give progress within
 * the current stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class suye : MonoBehaviour
{
    public static suye single;
    public Text suyenum;
    /// <summary>
    /// -1 until the first Refresh.
    /// </summary>
    protected static int leaves = -1;
    private static int Grownum = 0;
    /// <summary>
    /// Leaves at which each stage starts: stage s begins at levelnum[s-1], so stage 3 begins at 8
    /// leaves and stage 19 at 15935.
    /// </summary>
    private static int[] levelnum = new int[]
    {
        0,
        2,
        8,
        18,
        41,
        80,
        139,
        235,
        355,
        595,
        1005,
        1605,
        2375,
        3495,
        4775,
        6515,
        8785,
        11785,
        15935
    };
    /// <summary>
    /// Leaves spanned by the current stage: stage 3 gives 18-8=10. Stage 19 returns a fixed 4150.
    /// </summary>
    public static int lznum
    {
        get
        {
            if (suye.Grownum != 19)
            {
                return suye.levelnum[suye.Grownum] - suye.levelnum[suye.Grownum - 1];
            }
            return 4150;
        }
    }
    /// <summary>
    /// Leaves earned inside the current stage: 12 leaves at stage 3 gives 12-8=4.
    /// </summary>
    public static int lnum
    {
        get
        {
            if (suye.Grownum != 19)
            {
                return suye.leaves - suye.levelnum[suye.Grownum - 1];
            }
            return 4150;
        }
    }
    public static int GetGrownum
    {
        get
        {
            return suye.Grownum;
        }
    }
    /// <summary>
    /// Leaves spanned by the following stage, such as 41-18=23 at stage 3. Stages 18 and 19 return
    /// 0.
    /// </summary>
    public static int nextlznum
    {
        get
        {
            if (suye.Grownum < suye.levelnum.Length - 1)
            {
                return suye.levelnum[suye.Grownum + 1] - suye.levelnum[suye.Grownum];
            }
            return 0;
        }
    }

    /// <summary>
    /// The sprite asset is loaded once for all instances. Refresh runs here only while Grownum is
    /// still 0.
    /// </summary>
    private void Awake()
    {
        single = this;
        if (sso == null)
        {
            sso = Resources.Load<SpriteScriptableObject>("Sprite/shu");
            sso.Init();
        }
        if (Grownum == 0)
        {
            Refresh();
        }
        ShareClass.changeEvent += ShareClass_changeEvent;
    }

    private void OnDestroy()
    {
        ShareClass.changeEvent -= ShareClass_changeEvent;
    }

    private void ShareClass_changeEvent()
    {
        Refresh();
    }

    /// <summary>
    /// The text is updated only when an instance is registered in single.
    /// </summary>
    public void Refresh()
    {
        leaves = getTreeNum();
        Grownum = Grow();
        if(single!=null)
        {
            suyenum.text = leaves.ToString();
        }
    }

    /// <summary>
    /// Earns 2, 3, 4, 6, 8, then 10 leaves per level, and each band starts where the previous one
    /// ends. 10 levels give 20, 35 give 95, 36 give 99, and 955 give 6335.
    /// </summary>
    public static int getTreeNum()
    {
        int result = 0;
        int FinishNum = PlayerPrefs.GetInt(ShareClass.FINISHNUM);
        if (FinishNum < 11)
        {
            result = 2 * FinishNum;
        }
        else if (FinishNum < 36)
        {
            result = 20 + (FinishNum - 10) * 3;
        }
        else if (FinishNum < 196)
        {
            result = 95 + (FinishNum - 35) * 4;
        }
        else if (FinishNum < 436)
        {
            result = 735 + (FinishNum - 195) * 6;
        }
        else if (FinishNum < 956)
        {
            result = 2175 + (FinishNum - 435) * 8;
        }
        else
        {
            result = 6335 + (FinishNum - 955) * 10;
        }
        return result;
    }
    private void OnEnable()
    {
        suyenum.text = leaves.ToString();
    }

    /// <summary>
    /// Stage numbers are padded to two digits: stage 5 gives "shu05", stage 12 gives "shu12".
    /// </summary>
    public static Sprite Growsprite()
    {
        string str = null;
        if (suye.Grownum > 9)
        {
            str = "shu";
        }
        else
        {
            str = "shu0";
        }
        str += suye.Grownum;

        Sprite sprite = sso.nameSpriteDir[str];
        return sprite;
    }

    /// <summary>
    /// Each threshold is one below a levelnum entry, so exactly 8 leaves gives stage 3.
    /// </summary>
    private static int Grow()
    {
        int result = 1;
        if (suye.leaves > 15934)
        {
            result = 19;
        }
        else if (suye.leaves > 11784)
        {
            result = 18;
        }
        else if (suye.leaves > 8784)
        {
            result = 17;
        }
        else if (suye.leaves > 6514)
        {
            result = 16;
        }
        else if (suye.leaves > 4774)
        {
            result = 15;
        }
        else if (suye.leaves > 3494)
        {
            result = 14;
        }
        else if (suye.leaves > 2374)
        {
            result = 13;
        }
        else if (suye.leaves > 1604)
        {
            result = 12;
        }
        else if (suye.leaves > 1004)
        {
            result = 11;
        }
        else if (suye.leaves > 594)
        {
            result = 10;
        }
        else if (suye.leaves > 354)
        {
            result = 9;
        }
        else if (suye.leaves > 234)
        {
            result = 8;
        }
        else if (suye.leaves > 138)
        {
            result = 7;
        }
        else if (suye.leaves > 79)
        {
            result = 6;
        }
        else if (suye.leaves > 40)
        {
            result = 5;
        }
        else if (suye.leaves > 17)
        {
            result = 4;
        }
        else if (suye.leaves > 7)
        {
            result = 3;
        }
        else if (suye.leaves > 1)
        {
            result = 2;
        }
        return result;
    }

    /// <summary>
    /// Compares against the stored leaves without recounting them, and returns true only when the
    /// stage changed.
    /// </summary>
    public static bool Growchange()
    {
        int number = Grow();
        if (number != Grownum)
        {
            Grownum = number;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sprite lookup shared by all instances and filled in the first Awake.
    /// </summary>
    private static SpriteScriptableObject sso = null;
}
