/*
 * Three-page help popup that pages sideways by swipe or by buttons. Update compares the mouse x at
 * press and release to step the page index type by -1, 0 or +1. indexchange clamps type to 0..2
 * and tweens the content to x 0, -800 or -1600, then updates the dots and arrow buttons when the
 * tween completes. pagedByButton keeps a button click from also counting as a swipe.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class helpParent : tanchuang
{
    public RectTransform shou;
    public GameObject[] btn;
    public Image[] dian;
    public Sprite[] im;
    public RectTransform rect;
    public GameObject Bezierxian;
    public ScrollRect Srect;
    private float sposx;
    private float jposx;
    private bool pagedByButton;
    private int type;

    /// <summary>
    /// A press stops the running tween, so a drag starts from the current position. Release at the
    /// same x snaps back to the current page; release to the right of the press goes back a page.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            this.rect.DOKill(false);
            this.sposx = Input.mousePosition.x;
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (this.pagedByButton)
            {
                this.pagedByButton = false;
                return;
            }
            this.jposx = Input.mousePosition.x;
            if (this.jposx == this.sposx)
            {
                this.indexchange(0);
                return;
            }
            if (this.sposx < this.jposx)
            {
                this.indexchange(-1);
                return;
            }
            this.indexchange(1);
        }
    }

    /// <summary>
    /// Past either end, type is clamped and no tween starts. With n of 0 the dots are left
    /// unchanged.
    /// </summary>
    private void indexchange(int n)
    {
        this.type += n;
        if (this.type > 2)
        {
            this.type = 2;
            return;
        }
        if (this.type < 0)
        {
            this.type = 0;
            return;
        }
        if (n != 0)
        {
            for (int i = 0; i < 3; i++)
            {
                this.dian[i].sprite = this.im[0];
            }
        }
        float targetX;
        float duration;
        if (this.type == 0)
        {
            this.btn[1].SetActive(false);
            targetX = 0f;
            // Duration scales with distance at 0.3 s per 800 units: from x -400 back to page 0
            // takes 0.15 s.
            duration = -0.3f * this.rect.anchoredPosition.x / 800f;
        }
        else if (this.type == 1)
        {
            targetX = -800f;
            // From x -1000, page 1 is 200 units away, which takes 0.075 s.
            duration = ((this.rect.anchoredPosition.x >= -800f) ? (800f + this.rect.anchoredPosition.x) : (targetX - this.rect.anchoredPosition.x)) * 0.3f / 800f;
            if (this.Bezierxian != null)
            {
                this.Bezierxian.SetActive(false);
            }
        }
        else
        {
            this.btn[0].SetActive(false);
            targetX = -1600f;
            duration = 0.3f * (this.rect.anchoredPosition.x + 1600f) / 800f;
        }
        this.rect.DOLocalMoveX(targetX, duration, false).OnComplete(delegate
        {
            this.SetActiveBtnAfterMove(this.type);
            this.dian[this.type].sprite = this.im[1];
            if (this.Bezierxian != null && this.type == 0)
            {
                this.Bezierxian.SetActive(true);
            }
        });
    }

    public void Buttonadd(int n)
    {
        this.indexchange(n);
        this.pagedByButton = true;
        PlaySound.Psound.playsound(0);
    }

    /// <summary>
    /// Page 0 shows only btn[0], page 2 only btn[1], and the middle page both. indexchange hid the
    /// other button before the move.
    /// </summary>
    private void SetActiveBtnAfterMove(int i)
    {
        if (this.type == 0)
        {
            this.btn[0].SetActive(true);
            return;
        }
        if (this.type != 2)
        {
            this.btn[0].SetActive(true);
            this.btn[1].SetActive(true);
            return;
        }
        this.btn[1].SetActive(true);
    }

    public static void Helpbtn()
    {
        CreatPrefabsForName("Help", 0f, true);
    }

    public void skip()
    {
        PlaySound.Psound.playsound(0);
        backAction(base.transform, 0f);
    }

    protected override void callback()
    {
        ShareClass.zhepanlset(false);
    }

    /// <summary>
    /// Registers as nowPopup and keeps the ScrollRect off for the first 0.3 s.
    /// </summary>
    private void OnEnable()
    {
        nowPopup = this;
        this.Srect.enabled = false;
        base.Invoke("srectenable", 0.3f);
    }

    private void srectenable()
    {
        this.Srect.enabled = true;
    }

    public override void tyback()
    {
        base.tyback();
        skip();
    }

}
