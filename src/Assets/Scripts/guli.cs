/*
 * Shows pooled praise popups with a pop-in, particles and fade-out. guliAction picks a reward
 * image, and bonusguli shows the bonus popup. Both take an instance from get, using pool 0 for
 * rewards and pool 1 for bonus, and startmove animates it. When the animation finishes, startmove
 * hides the instance and returns it to the same pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class guli : MonoBehaviour {
    private List<int> Lnum = new List<int> { 1, 2, 3, 4, 5, 6 };
    public guliimage gpro;
    public Transform praert;
    private List<guliimage>[] beiyArr =new List<guliimage>[2] { new List<guliimage>(), new List<guliimage>() };
    public Sprite bonspr;
	
    //专门给洋文用的grawcombo
    public void guliAction()
    {
        // -1 means no popup; it stays that way only when language 0 is not in a combo and the
        // third plain word has not been reached.
        int Rnum = -1;
        if (ShareClass.languageNow == 0)
        {
            // In a combo each call raises PlayCombo and uses it as the index, e.g. PlayCombo 2
            // picks Lnum[2] = 3. Outside a combo every third word shows index 0.
            if (ShareClass.isComboing)
            {
                ShareClass.wordsWhenNoCombo = 0;
                ShareClass.PlayCombo += 1;
                Rnum = ShareClass.PlayCombo;
            }
            else
            {
                ShareClass.wordsWhenNoCombo++;
                if (ShareClass.wordsWhenNoCombo == 3)
                {
                    Rnum = 0;
                    ShareClass.wordsWhenNoCombo = 0;
                }
            }
            // Caps the index at 5, so long combos keep showing the last image.
            if(Rnum>= Lnum.Count - 1)
            {
                Rnum= Lnum.Count - 1;
            }
            if (Rnum < 0)
            {
                return;
            }
        }
        else
        {
            // The int overload excludes its upper bound, giving 0 to 5.
            Rnum = Random.Range(0, 6);
        }
        int num = Lnum[Rnum];
        guliimage g= get(0);
        // e.g. num 3 in language 1 gives "jiangli3-1".
        string str = string.Format("jiangli{0}-{1}",num,ShareClass.languageNow);
        g.im.sprite = MySprite.GetLanguesprite(str);
        startmove(g,0);
    }

    public void bonusguli()
    {
        guliimage g = get(1);
        startmove(g,1);
    }

    /// <summary>
    /// The second scale to 1 runs in a callback outside the sequence, so the interval starts after
    /// the first 0.2 s. Bonus popups stay 0.3 s longer before the 0.3 s fade. Alpha is reset to 1
    /// before pooling so reuse starts opaque.
    /// </summary>
    private void startmove(guliimage g,int num)
    {
        CanvasGroup gp = g.transform.GetComponent<CanvasGroup>();
        Transform tran = g.transform;
        tran.localScale = Vector3.zero;
        Sequence s = DOTween.Sequence();
        s.Append(tran.DOScale(1.2f, 0.2f).OnComplete(delegate() { tran.DOScale(1, 0.2f).OnComplete(()=> 
        {
            g.play();
        }); }));        
        s.AppendInterval(0.5f+num*0.3f);
        s.Append(DOTween.To(() => gp.alpha, x => gp.alpha = x, 0, 0.3f));
        s.OnComplete(delegate () { gp.alpha = 1; g.gameObject.SetActive(false);beiyArr[num].Add(g); });
    }

    /// <summary>
    /// Reuses the oldest pooled instance or creates one under praert at anchored (0, 60). Bonus
    /// sprites are set only on creation, because bonus instances go back to pool 1 unchanged.
    /// SetAsLastSibling draws the popup above its siblings.
    /// </summary>
    private guliimage get(int num)
    {
        guliimage r;
        if(beiyArr[num].Count > 0)
        {
            r = beiyArr[num][0];
            beiyArr[num].RemoveAt(0);
        }
        else
        {
            Transform g = Instantiate(gpro.transform);
            g.SetParent(praert);
            g.localPosition = Vector2.zero;
            g.localScale = Vector2.one;
            r = g.GetComponent<guliimage>();
            r.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 60);
            if (num == 1)
            {
                r.self.sprite = bonspr;
                r.im.sprite = MySprite.GetLanguesprite(string.Format("Game-bonus-{0}",ShareClass.languageNow));
            }
        }
        r.gameObject.SetActive(true);
        r.transform.SetAsLastSibling();
        return r;
    }
    
}
