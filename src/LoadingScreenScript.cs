/*
 * Loads a scene by build index in a coroutine, feeding its progress to a slider and holding
 * activation until progress reaches 0.9, when the bar is set full and the scene is let through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LoadingScreenScript : MonoBehaviour {
	public GameObject loadingScreenObj;
	public Slider     slider;
	AsyncOperation    Ao;


	
	public void LoadScreenSlider(int LVL){
	
		StartCoroutine (LoadingScreen (LVL));
	}


	IEnumerator LoadingScreen(int lvl)
	{

		loadingScreenObj.SetActive (true);
		Ao = SceneManager.LoadSceneAsync(lvl);
		Ao.allowSceneActivation = false;
		while (!Ao.isDone) {
			slider.value = Ao.progress;
			if (Ao.progress == 0.9f) {
				slider.value = 1f;
				Ao.allowSceneActivation = true;
			}
			yield return null;
		}
		
	}
}
