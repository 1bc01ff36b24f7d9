/*
 * Starts level1 with a gun chosen by button, or returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class PlayBackScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void back()
	{
			SceneManager.LoadScene("MenuAnimations");
	}

	public void playLevel(int i)
	{
		// i runs 1 to 5 and maps to CurrentGUN i minus 1, so button 3 saves gun 2; other values
		// load nothing.
		switch (i)
		{
			case 1:
				PlayerPrefs.SetInt("CurrentGUN", 0);
				SceneManager.LoadScene("level1");
				break;

			case 2:
				PlayerPrefs.SetInt("CurrentGUN", 1);
				SceneManager.LoadScene("level1");
				break;

			case 3:
				PlayerPrefs.SetInt("CurrentGUN", 2);
				SceneManager.LoadScene("level1");
				break;

			case 4:
				PlayerPrefs.SetInt("CurrentGUN", 3);
				SceneManager.LoadScene("level1");
				break;

			case 5:
				PlayerPrefs.SetInt("CurrentGUN", 4);
				SceneManager.LoadScene("level1");
				break;
		}
			// LoadScene takes effect at the end of the frame, so this ad request still runs after
			// the load is asked for.
			if (PlayerPrefs.GetInt("NoAdss") != 1)
			{
				ConsoliAds.Instance.ShowInterstitial(1);
			}
	}
}
