/*
 * Runs a gun shop whose ownership, cash and level are all kept in PlayerPrefs. Start applies the
 * saved environment texture and counters, then checkLocking clears the lock and buy button and
 * shows the tick for each of the first Unlocked slots. Next and previous clicks only move index,
 * and Update eases the object toward that target. buyWeapon checks level and Score for the gun
 * named by the button, then saves it, deducts the price and redraws the locks, or else opens the
 * low-cash popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GunsSelect : MonoBehaviour {
	/// <summary>
	/// prices[k] is the cost of the gun behind button buy(k+2).
	/// </summary>
	public int[] prices;
	public GameObject[] locks;
	public GameObject[] buyBtn;
	public GameObject[] tick;
	public int unlocked;
	public int level;
	public GameObject lessCashPopUp;
	public GameObject nextWeapon;
	public GameObject prevWeapon;
	public GameObject moreCashPopUp;
	public int cash;
	public Text cashText;
	public Text maxCash;
	public Text levelNumberText;
	public MeshRenderer sphere;
	public Texture[] txtures;
	public Vector3[] TargetPositions;
	int index;
	public GameObject scroller;
	// Use this for initialization
	void Start () {
		// Envr is the index saved by the environment picker; an unset key reads 0.
		sphere.material.mainTexture = txtures[PlayerPrefs.GetInt("Envr")] ;
		levelNumberText.text = "" + PlayerPrefs.GetInt("CurrentLevel");
		cashText.text = "" + (PlayerPrefs.GetInt("Score"));
		level = PlayerPrefs.GetInt("Level");
		checkLocking();
	}
	void checkLocking()
	{
		unlocked = PlayerPrefs.GetInt("Unlocked");
		for (int i = 0; i < unlocked; i++) {
			locks[i].SetActive(false);
			buyBtn[i].SetActive(false);

			tick[i].SetActive(true);
		}

	}
	// Update is called once per frame
	void Update () {
		// Covers a tenth of the remaining gap each frame, so movement eases out and its speed
		// depends on frame rate.
		transform.position = Vector3.Lerp (transform.position, TargetPositions[index],0.1f);
		cashText.text = "" + (PlayerPrefs.GetInt("Score"));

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
	public void skip()
	{
		moreCashPopUp.SetActive (false);
	}
	public void plus()
	{
		moreCashPopUp.SetActive (true);
	}
	public void addCoins()
	{
		GameManager.reward = 1;
		ConsoliAds.Instance.ShowRewardedVideo (0);
		moreCashPopUp.SetActive (false);
	}
	void updateCash(int gunPrice)
	{
		PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") - gunPrice);
		cashText.text = "" + (PlayerPrefs.GetInt("Score"));
	}

	public void buyWeapon(GameObject btn)
	{
		// Contains matches substrings, so a button named buy3 needs Level 6 and Score of at least
		// prices[1], then sets CurrentGUN 2 and Unlocked 3.
		if (btn.name.Contains("buy2")) {
			
			if (level >= 3 && PlayerPrefs.GetInt("Score") >= prices[0]) {
				PlayerPrefs.SetInt ("CurrentGUN", 1);
				// Unlocked is saved before checkLocking so the redraw clears the new slot.
				PlayerPrefs.SetInt ("Unlocked", 2);
				updateCash (prices [0]);
				checkLocking ();
				Debug.Log (PlayerPrefs.GetInt ("Unlocked"));
				
			}
			else
			{
				maxCash.text = "100";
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
				maxCash.text = "200";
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
				maxCash.text = "300";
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
				maxCash.text = "400";
				lessCashPopUp.SetActive(true);
			}
		}


	}
}
