/*
 * Runs a button's idle animation and tints it by state. A DOTween sequence loops forever: it
 * pauses for delay, pulses the diamond image to 1.2 and back, then slides guan from Startposition
 * to endposition. The enable property and the shared overlay panel ShareClass.zhepanl both pause
 * or restart that loop and show or hide the particle object lizi. Awake subscribes to the overlay
 * event, builds the sequence, then looks up the overlay and applies its current state. OnDestroy
 * unsubscribes and kills the sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Diamondbtn : buttonevent
{
	public Image Diamondbtnim;
	public Image panl;
	private bool _enable = true;
	public GameObject lizi;
	public Vector3 Startposition;
	public Vector3 endposition;

	public Transform guan;
	public float delay;
	public float finishtime;
    public float scaletime = 0.1f;
	/// <summary>
	/// setType reads this array as c[n-1]. State 1 (pressed) uses the lighter gray of 200/255 and
	/// state 2 (disabled) uses the darker 150/255. State 0 uses white directly.
	/// </summary>
	public Color[] c=new Color[]{Color.white,new Color(200/255.0f,200/255.0f,200/255.0f,1),new Color(150/255.0f,150/255.0f,150/255.0f,1)};
	private Sequence myse;
	public bool enable
	{
		get{ 
		
			return _enable;

		}

		set 
		{
			// The order differs on purpose. When enabling, the flag is set first so setType(0)
			// passes its enable check. When disabling, setType(2) runs while the flag is still
			// true so the gray tint is applied; after that, Down and Up do nothing.
			if (value)
            {
				_enable = value;
				setType (0);
			}
			else
            {
				setType(2);
				_enable = value;
			}

			// While the overlay is showing, particles stay hidden whatever value is set.
			if(ShareClass.zhepanl.activeSelf)
			{
				lizi.SetActive (false);
			}
			else
			{
				lizi.SetActive (value);
			}

			if (myse != null)
            {
				if (!value)
                {
					myse.Pause();
				}
                else
                {
					myse.Restart (true);
				}
			}
		}
	}

	void Awake()
	{
		
		ShareClass.zhepanlEvent += zhenpset;
		// The sequence is built before zhenpset runs below, because zhenpset pauses or restarts
		// myse.
		dongh ();

		GameObject cavs = GameObject.Find ("Canvas");

		// The overlay is found under the object named Canvas and replaces whatever
		// ShareClass.zhepanl held before.
		ShareClass.zhepanl=cavs.transform.Find ("zhepanl").gameObject;
		zhenpset (ShareClass.zhepanl.activeSelf);

	}

	void zhenpset(bool flag)
	{
		if (enable) {
			lizi.SetActive (!flag);
			if(flag)
			{
				myse.Pause();
			}
			else
			{
				myse.Restart (true);
			}
		}

	}

	public void Down()
	{

		setType (1);
	}

	public void Up()
	{

		setType (0);
	}

	/// <summary>
	/// n is 0 for normal, 1 for pressed and 2 for disabled. Nothing changes once the button is
	/// disabled.
	/// </summary>
	private void setType(int n)
	{
	
		if (enable) {
			
			if(n==0)
			{
				myse.Restart (true);
				panl.color = Color.white;
				Diamondbtnim.color =Color.white;
			}
			else
			{
				myse.Pause();
				panl.color = c[n-1];
				Diamondbtnim.color=c[n-1];
			}
		}
	}
	private void dongh()
	{

		// A second call restarts the existing loop instead of building another one.
		if (myse != null) {

			myse.Restart (true);
		
			return;
		} 

		myse = DOTween.Sequence ();
		guan.localPosition = Startposition;
		Transform dia = Diamondbtnim.transform;
		dia.localScale = Vector3.one;
		myse.AppendInterval(delay);
		myse.Append (dia.DOScale (1.2f, scaletime));
		myse.Append(dia.transform.DOScale (1f, scaletime));

		// Snapping guan back on completion makes each loop pass start from Startposition.
		myse.Append (guan.DOLocalMove (endposition, finishtime).OnComplete(delegate {
			guan.localPosition = Startposition;
		}));
		// -1 loops forever. Pausing resets scale and position, so a paused button rests in its
		// start pose.
		myse.SetLoops (-1).OnPause (delegate {

			dia.localScale = Vector3.one;
			guan.localPosition = Startposition;
		}) ;
		if (!enable) {
			myse.Pause ();
		}
	}

	void OnDisable()
	{
		myse.Pause ();

	}
    private void OnDestroy()
    {

        ShareClass.zhepanlEvent -= zhenpset;
        myse.Kill();
    }
}
