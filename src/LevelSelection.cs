/*
 * Runs level selection: Start opens one lock per reached Level, Paly stores the chosen level and
 * switches to the environment panel, and selectEnvr saves the environment and starts an async load
 * of the level1 scene behind a loading bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelSelection : MonoBehaviour {
	public GameObject[] locks;
	public int level;
	public GameObject penal;
	public GameObject loadingScreenObj;
	public Slider slider;
	AsyncOperation Ao;
	public Text levelText,progressText;
	public GameObject selectEn;
	public MeshRenderer sphere;
	public Texture[] txtures;
	// Use this for initialization
	void Start () {
		sphere.material.mainTexture = txtures[PlayerPrefs.GetInt("Envr")] ;
        Time.timeScale = 1;
        level = PlayerPrefs.GetInt ("Level");
		checkLocking ();
	}
	void checkLocking()
	{
		// Level 4 opens locks 0 to 3, so locks needs at least Level entries.
		for (int i = 0; i < level; i++) {
			locks [i].SetActive (false);
		}

	}
		public void Paly(int LVL)
		{
		PlayerPrefs.SetInt ("CurrentLevel", LVL);
		penal.SetActive(false);
		selectEn.SetActive(true);
		}
	public void selectEnvr(int envr)
	{
		PlayerPrefs.SetInt ("Envr", envr);
		sphere.material.mainTexture = txtures[envr];
		StartCoroutine (play (PlayerPrefs.GetInt ("CurrentLevel")));
	}
		public void back()
		{
			penal.SetActive(true);
		selectEn.SetActive(false);
		}

		IEnumerator play(int lvl)
		{if (PlayerPrefs.GetInt("NoAdss") != 1)
			{
				ConsoliAds.Instance.HideBanner();
				ConsoliAds.Instance.ShowInterstitial(1);
			}
			loadingScreenObj.SetActive (true);
			selectEn.SetActive (false);
		Ao = SceneManager.LoadSceneAsync("level1");
		// Holding activation lets the bar run until loading reaches 0.9, where Unity waits for
		// activation; the flag is then released so the scene switches.
		Ao.allowSceneActivation = false;
		while (!Ao.isDone) {
			slider.value = Ao.progress;
			levelText.text ="Levels " + lvl;
			if (Ao.progress == 0.9f) {
				slider.value = 1f;
				Ao.allowSceneActivation = true;
			}
			yield return null;
		}
    }

}
