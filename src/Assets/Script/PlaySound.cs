/*
 * Keeps one sound player alive across scenes, plays effects while the Sound pref is 1, and loads
 * the background clip into the static bgm field. Start also reports the music state once at least
 * a day has passed since bgmfirstday5_2.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
public  static PlaySound Psound;
public  AudioClip[] soundtype = new AudioClip[4];

	public AudioSource AS;

	public static AudioClip bgm;

	void Start () {

		// The first instance becomes Psound and survives scene loads; any later copy is destroyed.
		if (Psound == null) {
						Psound = gameObject.GetComponent<PlaySound> ();
						DontDestroyOnLoad (gameObject);
				} else {

						DestroyImmediate(gameObject);
				}

	
		if (UnityEngine.PlayerPrefs.HasKey ("bgmfirstday5_2")) {
			
						string value = UnityEngine.PlayerPrefs.GetString ("bgmfirstday5_2");

						System.DateTime firstDay = System.Convert.ToDateTime (value);

						System.DateTime now = System.DateTime.Now;

						System.TimeSpan elapsed = (now - firstDay);

		
						// The state is Mute when system volume is 0 or less, and otherwise Off or
						// On from the Music pref; isreportedbgmstates limits this to one report.
						if (elapsed.TotalDays >= 1 && UnityEngine.PlayerPrefs.GetInt ("isreportedbgmstates") != 1) {

								string state = "Mute";
								if (ShareClass.GetSystemAudioVolume () > 0) {

										if (UnityEngine.PlayerPrefs.GetInt ("Music") == 0) {
												state = "Off";
										} else {
												state = "On";
										}
								}


								UnityEngine.PlayerPrefs.SetString ("bgmseconddaystates5_2", state);

								StasticsReporter.ReportV52Music_OnOff ();

								UnityEngine.PlayerPrefs.SetInt ("isreportedbgmstates", 1);
						}




						if (elapsed.TotalDays >= 1 && UnityEngine.PlayerPrefs.GetInt ("ismusictestuser5_2") == 0) {
				
								StasticsReporter.ReportV52Music_1 ();
								// Resetting the start date to now makes the next report wait
								// another full day.
								UnityEngine.PlayerPrefs.SetString ("bgmfirstday5_2", now.ToString ());
				
						}
				}

		
		int bgmType = 0;
		if (UnityEngine.PlayerPrefs.HasKey ("bgmtype5_2")) {
			bgmType = UnityEngine.PlayerPrefs.GetInt ("bgmtype5_2");
		}

		// bgmtype5_2 is zero-based, so 0 loads Sound/Music1.
		string path = "Sound/Music" + (bgmType + 1);
		
		AudioClip clip =UnityEngine.Resources.Load(path,typeof(AudioClip))as AudioClip;
		
		bgm = clip;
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
		// Alternates on each call: a stored 0 stops playback and stores 1, and the next call plays
		// and stores 0.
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
		// Maps a 0 to 100 value to volume, e.g. 75 gives 0.75.
		float m = n/100.0f;
		AS.volume = m;
	}
	}
