/*
 * Makes coins hop. Each coin registers itself in a shared static list on Start and runs an idle
 * hop loop. dong switches every registered coin to a shorter burst of faster, spinning hops. Each
 * hop picks a random peak, rises to it, and falls back to a local y of 40.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
public class dailyjibi : MonoBehaviour
{
    public static bool flag = true;
    public static List<dailyjibi> jinbi = new List<dailyjibi>();

    void  Start()
    {
         dailyjibi jin = transform.GetComponent<dailyjibi>();
        jinbi.Add(jin);
        StartCoroutine("zidong");
    }
    public static void dong()
    {
        foreach (var item in jinbi)
        {
        
                item.td();
          item.StopCoroutine("zidong");
            
         
        
        }
    }
    public void td()
    {
        StartCoroutine("tiaodong");
    }
    IEnumerator zidong()
    {
        
        while (true)
        {
            // The integer range excludes 180, so peaks fall between 150 and 179.
            int haight = Random.Range(150, 180);
            //如果是単数不管他
            if (haight % 2==1)
            {
                yield return new WaitForSeconds (0.1f);
                continue;
            }
            // For a peak of 160, Time is (int)16 * 0.02 = 0.32, so the coin takes 0.32 s up and
            // 0.32 s down while spinning -128 degrees over 0.64 s.
            float Time = (int)(haight / 500f * 50) * 0.02f;
         
            transform.DOBlendableRotateBy(new Vector3(0, 0, -400 * Time), 2*Time, RotateMode.FastBeyond360)
                .SetEase(DG.Tweening.Ease.Linear);
            transform.DOLocalMoveY(haight, Time).SetEase(DG.Tweening.Ease.Linear);
            yield return new WaitForSeconds(Time );
            transform.DOLocalMoveY( 40, Time).SetEase(DG.Tweening.Ease.Linear);
            yield return new WaitForSeconds(Time);
        }

    }
    IEnumerator tiaodong()
    {
        float I =0f;
        float Time = 0;
        while (I<2)
        {
            int haight = Random.Range(150, 230);
            if (haight % 2==0)
            {
                I += 0.1f;
                yield return new WaitForSeconds(0.1f);
                continue;
            }
              Time = (int)(haight / 1000f * 50) * 0.02f;
            transform.DOBlendableRotateBy(new Vector3(0, 0, -2000 * Time), 2 * Time, RotateMode.FastBeyond360)
                .SetEase(DG.Tweening.Ease.Linear);          
            transform.DOLocalMoveY(haight, Time).SetEase(DG.Tweening.Ease.Linear);
            yield return new WaitForSeconds(Time);
            transform.DOLocalMoveY( 40, Time).SetEase(DG.Tweening.Ease.Linear);
            yield return new WaitForSeconds(2 * Time);           
            I += 2*Time;
        }



    }
  

}
