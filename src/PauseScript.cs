/*
 * Pauses and resumes play by setting Time.timeScale and swapping the pause panel with the aiming
 * controls. While paused, HaveAnotherTimeSytem on the camera is set true, and resume clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PauseScript : MonoBehaviour {
	public GameObject Pause, GamePlay, crossHiar, slider, zoom, fire;
	public AS_ActionCamera _instance;
	public Gun[] currentGun ;


	// Use this for initialization
	void Start () {
		Time.timeScale=1;
	}

	public void pause()
	{
		if (PlayerPrefs.GetInt("NoAdss") != 1)
		{
			ConsoliAds.Instance.ShowInterstitial(1);
			ConsoliAds.Instance.ShowBanner(0);
		}

			
			// Only pauses from normal speed, so a second press while stopped shows ads but changes
			// nothing else.
			if(Time.timeScale==1)
			{
				Pause.SetActive (true);
				crossHiar.SetActive (false);
				zoom.SetActive (false);
				fire.SetActive (false);
			slider.SetActive (false);
				Time.timeScale = 0;
				_instance.HaveAnotherTimeSytem = true;
			}
		

	}

	public void resume()
	{
		ConsoliAds.Instance.HideBanner();
		Time.timeScale = 1;
		Pause.SetActive(false);
		zoom.SetActive(true);
		fire.SetActive(true);
        GamePlay.SetActive(true);
		// Crosshair and slider come back only if one of the five guns is zooming, so currentGun
		// needs at least five entries.
		if (currentGun[0].Zooming)
		{
			crossHiar.SetActive(true);
			slider.SetActive(true);
		}
		else if (currentGun[1].Zooming)
		{
			crossHiar.SetActive(true);
			slider.SetActive(true);
		}
		else if (currentGun[2].Zooming)
		{
			crossHiar.SetActive(true);
			slider.SetActive(true);
		}
		else if (currentGun[3].Zooming)
		{
			crossHiar.SetActive(true);
			slider.SetActive(true);
		}
		else if (currentGun[4].Zooming)
		{
			crossHiar.SetActive(true);
			slider.SetActive(true);
		}
		else
		{
			crossHiar.SetActive(false);
			slider.SetActive(false);
		}
        _instance.HaveAnotherTimeSytem = false;
	}


	public void PlayAgain()
	{
		ConsoliAds.Instance.HideBanner();
		// Time is restored before loading because timeScale carries into the next scene.
		Time.timeScale = 1;
		SceneManager.LoadScene("level1");
	}
	public void home()
	{
		Time.timeScale=1;
		SceneManager.LoadScene("MenuAnimations");
	}
}
