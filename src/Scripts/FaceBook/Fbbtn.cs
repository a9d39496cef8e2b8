/*
 * Shows the Facebook button only while the player is not logged in and fbactive() is true, moving
 * spe to height newPy while the button is visible and restoring its cached position when it is
 * hidden. Each raise of ShareClass.FbbtnEvent repeats the check.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fbbtn : MonoBehaviour
{
    public RectTransform spe;
    Vector2 spePosition;
    public int newPy;
    void Start()
    {
        // The position must be cached before the first btnPosition call, which may move spe.
        spePosition = spe.anchoredPosition;
        ShareClass.FbbtnEvent += ShareClass_FbbtnEvent;
        btnPosition();
    }

    private void ShareClass_FbbtnEvent()
    {
        btnPosition();
    }

    void btnPosition()
    {
        if (!Myfb.single.Fbislogin && NewCelue.single.fbactive())
        {
            gameObject.SetActive(true);
            spe.anchoredPosition = new Vector2(spePosition.x, newPy);
            PreLoading.instance.ScenePreAdd("FbSavepanl");
        }
        else
        {
            gameObject.SetActive(false);
            spe.anchoredPosition = spePosition;
        }
    }

    public void fbbtn()
    {
        FbSavepanl.open(0);
    }

    void OnDestroy()
    {
        ShareClass.FbbtnEvent -= ShareClass_FbbtnEvent;
    }
}
