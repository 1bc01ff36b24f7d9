/*
 * Runs the main menu: on entry it shows ads unless NoAdss is 1, applies the saved environment
 * texture and finds the bgMusic audio source. The Once key marks a first launch; without it Start
 * writes the starting progress, cash and sound values, and with it Sound reapplies the saved
 * setting. Buttons move to level or gun selection, toggle the quit panel, open store pages or
 * start the ad-removal purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelScne : MonoBehaviour
{
	
	public GameObject SoundOn, SoundOff;
	public AudioSource Bg;
	public GameObject QuitePenal;
	public GameObject penal;
	GameObject Pause;
	public GameObject loadingScreenObj;
	public Slider     slider;
	AsyncOperation    Ao;
	public MeshRenderer sphere;
	public Texture[] txtures;
	/// <summary>
	/// Static, so it survives scene reloads and the interstitial plays at most once per run.
	/// </summary>
	public static bool show;
	void Start ()
	{if (PlayerPrefs.GetInt("NoAdss") != 1)
			{
				ConsoliAds.Instance.ShowBanner(0);
				if (!show)
				{
					show = true;
					ConsoliAds.Instance.ShowInterstitial(0);
				}
			}

		sphere.material.mainTexture = txtures[PlayerPrefs.GetInt("Envr")] ;
		Bg = GameObject.Find ("bgMusic").GetComponent<AudioSource> ();
		// Keeps the screen on while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Restores normal time in case a previous scene left it stopped.
		Time.timeScale = 1;
		if (PlayerPrefs.HasKey ("Once")) {
			Sound (PlayerPrefs.GetInt ("Sound"));
		} else {
			PlayerPrefs.SetInt ("Once", 1);
			PlayerPrefs.SetInt ("Level", 1);
			PlayerPrefs.SetInt ("CurrentLevel", 1);
			PlayerPrefs.SetInt ("Unlocked", 1);
			PlayerPrefs.SetInt ("CurrentGUN", 0);
			PlayerPrefs.SetInt ("Score", 0);
			PlayerPrefs.SetInt ("Sound", 1);
			SoundOn.SetActive (true);
			SoundOff.SetActive (false);
		}
	}

	void Update ()
	{
		// Looks up the music again if the reference was destroyed, so Sound has a source to set.
		if (!Bg) {
			Bg = GameObject.Find ("bgMusic").GetComponent<AudioSource> ();
		}
	}

	public void Sound (int Snd)
	{

		if (Snd == 1) {
			SoundOn.SetActive (true);
			SoundOff.SetActive (false);
			PlayerPrefs.SetInt ("Sound", Snd);
		} else {
			SoundOn.SetActive (false);
			SoundOff.SetActive (true);
			PlayerPrefs.SetInt ("Sound", Snd);
		}
		// Snd doubles as the volume: 1 is full, 0 is silent.
		Bg.volume = Snd;

	}



	public void play()
	{
		SceneManager.LoadScene ("LevelSelection");
	}
	public void Quit()
	{
		penal.SetActive (false);
		QuitePenal.SetActive (true);
	}
	public void Yes()
	{
		Application.Quit ();
	}
	public void No()
	{
		penal.SetActive (true);
		QuitePenal.SetActive (false);
	}
	public void more()
	{
		Application.OpenURL ("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID&hl=en");
	}
	public void rateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sniper.pigeon.hunting");

	}
	public void weponSelection()
	{
		ConsoliAds.Instance.HideBanner ();
		SceneManager.LoadScene ("gunSelection1");
	}
		public void removeAds()
		{
		if (PlayerPrefs.GetInt ("NoAdss") != 1) {
			UnityIAP.Instance.RemoveAds ();
		}
		}


}
