/*
 * Base class for popups that keeps two static stacks: panel names, pushed when a prefab is
 * instantiated by name, and panel instances, pushed when a subclass enables itself through
 * nowPopup. Opening scales the panel in from zero under the shared mask. Closing scales it to zero
 * and then calls the subclass callback. Disabling removes the instance, pops the last name and
 * destroys the object.
 */
using UnityEngine;
using System.Collections.Generic;

using DG.Tweening;



public class tanchuang : MonoBehaviour
{
	private static List<tanchuang> nowList = new List<tanchuang> ();
	 private static List<string> tcNamelist = new List<string>();
    /// <summary>
    /// The getter returns the last pushed name or null; assigning null pops the last name, and any
    /// other value pushes it.
    /// </summary>
    public static string tcName//LIFO
    {
        get
        {
            int count = tcNamelist.Count;
            if (count > 0)
            {
                return tcNamelist[count - 1];
            }
            return null;
        }
        set
        {
            if (value == null)
            {
                int count = tcNamelist.Count;
                if (count > 0)
                {
                    tcNamelist.RemoveAt(count - 1);
                }
            }
            else
            {
                tcNamelist.Add(value);
            }
        }//add toList
    }

    /// <summary>
    /// Finds the first matching name and returns the instance at the same index, relying on names
    /// and instances being pushed in the same order; returns null when the name is absent.
    /// </summary>
    public static tanchuang getfotName(string name)
    {
        tanchuang panl=null;
        int count = tcNamelist.Count;
        for (int i = 0;i< count; i++)
        {
            if(tcNamelist[i].Equals(name))
            {
                panl = nowList[i];
                break;
            }
        }
        return panl;
    }

    public static tanchuang nowPopup//现在弹窗
    {
		get {
			int count = nowList.Count;
			if (count > 0) {
				return nowList [count - 1];
			}
			return null;
		}
		set {
			// The setter only pushes; instances leave the list in OnDisable.
			nowList.Add(value);
		}
	}
	#region 返回按钮计算
	//子类就继承并且重写这个方法
	public virtual void tyback(){
	}
	#endregion

	public static bool ishaveNowPopup()
	{
		if (nowList.Count > 0||tcNamelist.Count>0) {
			return true;
		}
		return false;
	}

    //弹窗列表
    public static void CreatPrefabsForName(string name,float delay= 0f,bool appaction =true) {
        // A name already on the stack is ignored, so the same popup cannot be opened twice at
        // once.
        if (tcNamelist.Contains(name))
        {//存在同名对话框
            return;
        }
        tcName = name;//记录栈

        //进入对应UI
        Transform tan_pre =PreLoading.instance.gettranForname(name);
        ShareClass.zhepanlset(true);
		Transform tf = GameObject.Instantiate(tan_pre,ShareClass.zhepanl.transform);
		tf.localPosition = Vector2.zero;
        if (appaction)
        {//是否弹入动画
            tf.localScale = Vector2.zero;
            appearAction(tf, delay);
        }
        else
        {
            tf.localScale = Vector2.one;
            tf.gameObject.SetActive(true);
        }
	}

	//弹入动画
	protected static  void appearAction(Transform tran,float delay = 0f){//
        tran.transform.localScale = Vector3.zero;
		tran.DOScale(1f, 0.3f).SetEase(Ease.OutBack).SetDelay(delay);
	}
	//弹出动画与移除物体动画

	protected void backAction( Transform tran,float delay = 0f){
      
		tran.DOScale(0f, 0.3f).SetDelay(delay).OnComplete(callback);
	}
    public bool clearflag = true;
	protected virtual void callback(){//子类触发
		
	}

    /// <summary>
    /// Remove drops this instance wherever it sits in the list, while the name pop always takes the
    /// last entry.
    /// </summary>
    private void OnDisable()
    {
        nowList.Remove(this);//弹窗
        if (clearflag)
        {//action
            clearflag = false;//once: shown again before its destruction, it is not counted off twice
            tcName = null;
            Destroy(this.gameObject);
        }
    }
}
