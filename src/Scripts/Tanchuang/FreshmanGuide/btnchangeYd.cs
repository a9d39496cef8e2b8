/*
 * Runs a one-time guide popup that lifts every object tagged "Gamebutton" into panl above the
 * dimmed backdrop and puts each one back when the guide is closed. IsYd creates the popup only for
 * players whose stored "lbanben" is below 4.8 and who lack the marker key, and Start writes that
 * key so the guide appears once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class btnchangeYd:tanchuang
{
    public Transform panl;
    CanvasGroup grop;
    List<Transform> Parentarr = new List<Transform>();
    List<Transform> btnarr = new List<Transform>();

    public static bool IsYd()
    {
        if (PlayerPrefs.GetFloat("lbanben") < 4.8f && !PlayerPrefs.HasKey("gamebtnchangein4_8"))
        {
            CreatPrefabsForName("btnchangeYd", 0f, false);
            return true;
        }
        return false;
    }

    void Start()
    {
        grop = panl.GetComponent<CanvasGroup>();
        PlayerPrefs.SetInt("gamebtnchangein4_8", 1);
        ShareClass.zhepanl.GetComponent<Image>().color = new Color(0, 0, 0, 0.6f);
        StartCoroutine(init());
    }

    IEnumerator init()
    {
        // Waiting one frame lets the other objects finish setup before they are searched for by
        // tag.
        yield return null;
        GameObject[] btnobjs= GameObject.FindGameObjectsWithTag("Gamebutton");
        Transform btntan;
        foreach (var btnobj in btnobjs)
        {
            btntan = btnobj.transform;
            btnarr.Add(btntan);
            // Parents are stored at the same index as their buttons so guanbi can restore each
            // pair by position.
            Parentarr.Add(btntan.parent);
            btntan.SetParent(panl);
        }
    }

    public void guanbi()
    {
        PlaySound.Psound.playsound(0);
        int length = Parentarr.Count;
        grop.interactable = true;
        for (int i = 0; i < length; i++)
        {
            btnarr[i].SetParent(Parentarr[i]);
        }
        ShareClass.zhepanlset(false);
        // Restores the backdrop to alpha 105/255 after Start darkened it to 0.6 for the guide.
        ShareClass.zhepanl.GetComponent<Image>().color = new Color(0, 0, 0, 105f / 255);
    }


    void OnEnable()
    {
        nowPopup = this;
    }

    public override void tyback()
    {
        base.tyback();
        guanbi();
    }
}
