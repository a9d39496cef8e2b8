using UnityEngine;

public class PlaySound : MonoBehaviour {
public  static PlaySound Psound;
public  AudioClip[] soundtype = new AudioClip[4];

	public AudioSource AS;

	public static AudioClip bgm;

	void Start () {

		if (Psound == null) {
						Psound = gameObject.GetComponent<PlaySound> ();
						DontDestroyOnLoad (gameObject);
				} else {

						DestroyImmediate(gameObject);
				}

	
		if (UnityEngine.PlayerPrefs.HasKey ("bgmfirstday5_2")) {
			
						string value = UnityEngine.PlayerPrefs.GetString ("bgmfirstday5_2");

						System.DateTime cr = System.Convert.ToDateTime (value);

						System.DateTime no = System.DateTime.Now;

						System.TimeSpan sp = (no - cr);

		
						if (sp.TotalDays >= 1 && UnityEngine.PlayerPrefs.GetInt ("isreportedbgmstates") != 1) {

								string ss = "Mute";
								if (ShareClass.GetSystemAudioVolume () > 0) {

										if (UnityEngine.PlayerPrefs.GetInt ("Music") == 0) {
												ss = "Off";
										} else {
												ss = "On";
										}
								}


								UnityEngine.PlayerPrefs.SetString ("bgmseconddaystates5_2", ss);

								StasticsReporter.ReportV52Music_OnOff ();

								UnityEngine.PlayerPrefs.SetInt ("isreportedbgmstates", 1);
						}




						if (sp.TotalDays >= 1 && UnityEngine.PlayerPrefs.GetInt ("ismusictestuser5_2") == 0) {
				
								StasticsReporter.ReportV52Music_1 ();
								UnityEngine.PlayerPrefs.SetString ("bgmfirstday5_2", no.ToString ());
				
						}
				}

		
		int tt = 0;
		if (UnityEngine.PlayerPrefs.HasKey ("bgmtype5_2")) {
			tt = UnityEngine.PlayerPrefs.GetInt ("bgmtype5_2");
		}

		string path = "Sound/Music" + (tt + 1);
		
		AudioClip ss2 =UnityEngine.Resources.Load(path,typeof(AudioClip))as AudioClip;
		
		bgm = ss2;
	}


	public void playsound(int type)
	{
	if(PlayerPrefs.GetInt("Sound") == 1)	
			{
		AS.PlayOneShot (soundtype[type]);
	
			}
	}

	public void testSound()
	{
		int n = PlayerPrefs.GetInt ("testSount");
		if (n == 0)
		{
			AS.Stop();
			n = 1;
		}else
		{
			AS.Play();
			n = 0;
		}
		PlayerPrefs.SetInt("testSount",n);
	}

	public void setValue(int n)
	{
		float m = n/100.0f;
		AS.volume = m;
	}
	}
