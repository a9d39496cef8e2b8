/*
 * Fills in one entry of the level list from a level index and a number, then shows it as solved,
 * current or locked. The index is compared with the finished count stored under
 * ShareClass.FINISHNUM: a lower index is solved, an equal one is the level to play next, and a
 * higher one is locked. Only solved and current entries become visible and interactable and show
 * their puzzle letters. set must run before guanbtn, because guanbtn passes the stored index to
 * ShareClass.guan before loading the Game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Guanlevel : MonoBehaviour
{
    public Text levelT;
    public Text levelS;
    public Text yuanG;
    public Transform saog;
    public Image suo;
    //0为1隐藏，1为2隐藏
    public Sprite[] suos;
    public Image kuang;
    public Sprite k;
    public Text[] T;
    public Image yuan;
    private int guan;
    public void set(int n, int num)
    {
        // num % 10 + 1 picks one of ten circle sprites, e.g. num 23 gives "g4".
        yuan.sprite = MySprite.GetScenSprite("g" + (num % 10 + 1));
        // n is zero-based, so index 0 is displayed as level 1.
        levelT.text = Language.LanguageService.Instance.GetStringByKey("Level", string.Empty).ToUpper() + (n + 1);
        yuanG.text = num.ToString();
        guan = n;
        bool ok = false;
        if (guan < PlayerPrefs.GetInt(ShareClass.FINISHNUM))
        {

            ok = true;
            suo.sprite = suos[1];
            levelS.text = Language.LanguageService.Instance.GetStringByKey("Solved", string.Empty);
        }
        // Only the level equal to the finished count gets the highlight frame, the colored status
        // and the looping sweep.
        if (guan == PlayerPrefs.GetInt(ShareClass.FINISHNUM))
        {

            ok = true;
            suo.sprite = suos[0];
            levelS.text = Language.LanguageService.Instance.GetStringByKey("Not Solved", string.Empty);
            levelS.color = new Color(0, 0.83137256f, 1, 1);
            StartCoroutine(saogtor());
            kuang.sprite = k;
        }
        if (ok)
        {
            CanvasGroup g = transform.GetComponent<CanvasGroup>();
            g.alpha = 1;
            g.interactable = true;
            // readGuan fills ReadPuzzle.puzzleW, whose text before '-' holds the letters and whose
            // text after it is split on ';'.
            ReadPuzzle.readGuan(guan);
            string[] daan = ReadPuzzle.puzzleW.Split('-');
            string[] tserar = daan[1].Split(';');
            int length = tserar.Length;

            //格子数
            char[] ch = daan[0].ToCharArray();
            // InitPosition fills Generalfunction.instance.position for this many letters, and the
            // loop below places one text per letter at those positions.
            Generalfunction.instance.InitPosition(ch.Length, 55);

            //横着开始的行
            for (int i = 0; i < ch.Length; i++)
            {
                T[i].gameObject.SetActive(true);
                T[i].GetComponent<RectTransform>().anchoredPosition = Generalfunction.instance.position[i];
                T[i].text = ch[i].ToString();
            }
        }
        else
        {
            levelS.text = Language.LanguageService.Instance.GetStringByKey("Locked", string.Empty);
        }

    }

    /// <summary>
    /// Runs for as long as the coroutine lives: every 3 seconds the sweep tweens from local x -548
    /// back to its current x over 2 seconds.
    /// </summary>
    private IEnumerator saogtor()
    {
        saog.gameObject.SetActive(true);
        while (true)
        {
            saog.DOLocalMoveX(-548, 2).From();
            yield return new WaitForSeconds(3);
        }
    }
    public void guanbtn()
    {
        PlaySound.Psound.playsound(0);
        ShareClass.guan = guan;
        PreLoading.instance.loadScene("Game");
    }
}
