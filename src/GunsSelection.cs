/*
 * Runs a gun shop like GunsSelect but without the environment texture, level label or reward ad.
 * Start makes sure one gun is owned when no Unlocked key exists, then shows Score and runs
 * checkLocking to clear locks and buy buttons and show ticks for the first Unlocked slots.
 * buyWeapon picks a gun by button name, requires its level and price, then saves it, deducts the
 * cash and redraws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GunsSelection : MonoBehaviour {
	public int[] prices;
	public GameObject[] locks;
	public GameObject[] buyBtn;
	public GameObject[] tick;
	/// <summary>
	/// Read back from PlayerPrefs in checkLocking, so the inspector value is replaced at Start.
	/// </summary>
	public int unlocked;
	public int level;
	public GameObject lessCashPopUp;
	public GameObject nextWeapon;
	public GameObject prevWeapon;
	public int cash;
	public Text cashText;
	public Text MaxCash;
	public Vector3[] TargetPositions;
	int index;
	public GameObject scroller;
	// Use this for initialization
	void Start () {
		// Gives the first gun when no ownership is saved yet, before the locks are drawn.
		if (!PlayerPrefs.HasKey ("Unlocked"))
			PlayerPrefs.SetInt ("Unlocked", 1);
		cashText.text = "" + (PlayerPrefs.GetInt("Score"));
		level = PlayerPrefs.GetInt("Level");
		checkLocking ();
	}
	void checkLocking()
	{
		unlocked = PlayerPrefs.GetInt("Unlocked");
		// With Unlocked at 1 after first launch, only slot 0 is cleared and ticked.
		for (int i = 0; i < unlocked; i++) {
			locks[i].SetActive(false);
			buyBtn[i].SetActive(false);
			tick[i].SetActive(true);
		}

	}
	// Update is called once per frame
	void Update () {
		Debug.Log (scroller.transform.position);
		transform.position = Vector3.Lerp (transform.position, TargetPositions[index],0.1f);
	}
	public void nextWeponClick()
	{
		if (index < TargetPositions.Length - 1) {
			index++;

		} 
	}
	public void PrevClick()
	{
		if (index > 0) {
			index--;

		} 
	}
	public void ok()
	{
		lessCashPopUp.SetActive (false);
	}
	void updateCash(int gunPrice)
	{
		// The cash text is refreshed here because Update in this class does not redraw it.
		PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") - gunPrice);
		cashText.text = "" + PlayerPrefs.GetInt ("Score");
	}

	public void buyWeapon(GameObject btn)
	{
		// Each branch pairs a level threshold with a price index: buy2 needs Level 3 and
		// prices[0], buy5 needs Level 12 and prices[3]; a name matching none does nothing.
		if (btn.name.Contains("buy2")) {

			if (level >= 3 && PlayerPrefs.GetInt("Score") >= prices[0]) {
				PlayerPrefs.SetInt ("CurrentGUN", 1);
				// Saving Unlocked before checkLocking lets the redraw reveal the bought slot at
				// once.
				PlayerPrefs.SetInt ("Unlocked", 2);
				updateCash (prices [0]);
				checkLocking ();

			}
			else
			{
				MaxCash.text = "200";
				lessCashPopUp.SetActive(true);
			}
		} else
			if (btn.name.Contains("buy3")) {

				if (level >= 6 && PlayerPrefs.GetInt("Score") >= prices[1]) {
					PlayerPrefs.SetInt ("CurrentGUN", 2);
					PlayerPrefs.SetInt ("Unlocked", 3);
					updateCash (prices [1]);
					checkLocking ();

				}
				else
				{
					MaxCash.text = "300";
					lessCashPopUp.SetActive(true);
				}
		} else
				if (btn.name.Contains("buy4")) {
					if (level >= 9 && PlayerPrefs.GetInt("Score") >= prices[2]) {
						PlayerPrefs.SetInt ("CurrentGUN", 3);
						PlayerPrefs.SetInt ("Unlocked", 4);
						updateCash (prices [2]);
						checkLocking ();

					}
					else
					{
						MaxCash.text = "400";
						lessCashPopUp.SetActive(true);
					}
		} else
					if (btn.name.Contains("buy5")) {
						if (level >= 12 && PlayerPrefs.GetInt("Score") >= prices[3]) {
							PlayerPrefs.SetInt ("CurrentGUN", 4);
							PlayerPrefs.SetInt ("Unlocked", 5);
							updateCash (prices [3]);
							checkLocking ();

						}
						else
						{
							MaxCash.text = "500";
							lessCashPopUp.SetActive(true);
						}
		}


	}
}
