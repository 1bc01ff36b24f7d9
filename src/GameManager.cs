/*
 * Runs one round of a timed bird-shooting level. Awake reads saved preferences for the level, gun,
 * sound and background, and sets the flock's speed tier; Start sets the flock size, the time limit
 * and the number of birds to hit. Each frame, Update refreshes the HUD and watches three end
 * states: birds reaching zero (win), the timer running out, or the clip emptying (loss panels).
 * The loss panels freeze time until AddTime or addBullet resumes play, or a skip method shows the
 * failed panel. The remaining public methods move between scenes and save level progress in
 * PlayerPrefs.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Slider slider;
    public GunHanddle guns;
    public Gun[] currentGun;
    public int level, GUN;
    /// <summary>
    /// Birds still to hit this round; it is static, so other scripts can lower it, and Update
    /// declares the level complete once it reaches zero.
    /// </summary>
    public static int birds;
    public GameObject[] levels;
    public GameObject[] positions ;
    public GameObject levelCompletePanel;
    public GameObject LvlFieldPanel;
    public GameObject gamePlay1;
    public GameObject gamePaly2;
    public GameObject WatchVideoPenal;
    public GameObject crossHair;
    public GameObject player;
    public GameObject fire;
    public GameObject zoom;
    public GameObject vidoPenalForBulet;
    public bool complete;
    public bool lose;
    /// <summary>
    /// Records that the crosshair and zoom slider were showing when a loss panel opened, so AddTime
    /// or addBullet knows to show them again.
    /// </summary>
    public bool _bool;
    float floatTimer;
    int duration;
    public Text buletCount;
    public Text countDownText;
    public Text birds_txt;
    public Text levelText;
    public Text Scoretext;
    public Text LevelNumberText;
    public bool PauseBtn;
    public bool gunBulet;
    public AudioSource Bg;
    public AS_ActionCamera _instance;
    public int total;
    public GameObject loadingScreenObj;
    AsyncOperation Ao;
    public PauseScript HideGamePaly; 
    public static int score ;
    public MeshRenderer sphere;
    public Texture[] bgs;
    public GameObject birdsController;
    void Awake()
    {
      // Random.Range with int arguments excludes the maximum, so x and z fall between -20 and 19.
      birdsController.transform.position  = new Vector3(Random.Range(-20, 20), 5, Random.Range(-20, 20));
        
        ConsoliAds.Instance.HideBanner();
        score = 0;
        Scoretext.text = score.ToString();
        LevelNumberText.text = PlayerPrefs.GetInt("CurrentLevel").ToString();
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            Bg.volume = 1;
        }
        else
        {
            Bg.volume = 0;
        }

        // Resets the time scale, because a loss panel may have left it at 0 before this scene
        // loaded.
        Time.timeScale = 1;
        level = PlayerPrefs.GetInt("CurrentLevel");
        GUN = PlayerPrefs.GetInt("CurrentGUN");
        sphere.material.mainTexture = bgs[PlayerPrefs.GetInt("Envr")];

        // The three branches cover every integer level: below 5 gives speeds 2 to 4, 5 to 8 gives
        // 3 to 5, and 9 or more gives 4 to 6.
        if (level < 5)
        {
            birdsController.SendMessage("minSpeed",2);
            birdsController.SendMessage("maxSpeed",4);
        }
        else if (level >4 && level <9)
        {
            birdsController.SendMessage("minSpeed", 3);
            birdsController.SendMessage("maxSpeed", 5); 
        }
        else if (level > 8)
        {
            birdsController.SendMessage("minSpeed", 4);
            birdsController.SendMessage("maxSpeed", 6);
        }
    }
    void Start()
    {
        // Each case sets the flock size, roam area, seconds allowed and birds to hit. For example,
        // level 3 spawns 8 birds and asks for 5 hits within 30 seconds; levels 8 and 9 both spawn
        // 20 birds.
        switch (level)
        {
            case 1:
                birdsController.SendMessage("birds", 4);
                birdsController.SendMessage("roamArea",10);
                birdsController.SendMessage("flockWidth", 10);
                floatTimer = 15;
                birds = 2;
                total = 2;

                break;
            case 2:
                birdsController.SendMessage("birds", 6);
                birdsController.SendMessage("roamArea", 15);
                birdsController.SendMessage("flockWidth", 15);
                floatTimer = 15;
                birds = 4;
                total = 4;
                break;
            case 3:
                birdsController.SendMessage("birds", 8);
                birdsController.SendMessage("roamArea", 20);
                birdsController.SendMessage("flockWidth", 20);
                floatTimer = 30;
                birds = 5;
                total = 5;
                break;
            case 4:
                birdsController.SendMessage("birds", 10);
                birdsController.SendMessage("roamArea", 30);
                birdsController.SendMessage("flockWidth", 30);
                floatTimer = 30;
                birds = 7;
                total = 7;
                break;
            case 5:
                birdsController.SendMessage("birds", 12);
                birdsController.SendMessage("roamArea", 40);
                birdsController.SendMessage("flockWidth", 40);
                floatTimer = 45;
                birds = 9;
                total = 9;
                break;
            case 6:
                birdsController.SendMessage("birds", 14);
                birdsController.SendMessage("roamArea", 50);
                birdsController.SendMessage("flockWidth", 50);
                floatTimer = 60;
                birds = 11;
                total = 11;
                break;
            case 7:
                birdsController.SendMessage("birds", 16);
                birdsController.SendMessage("roamArea", 60);
                birdsController.SendMessage("flockWidth", 60);
                floatTimer = 75;
                birds = 13;
                total = 13;
                break;
            case 8:
                birdsController.SendMessage("birds", 20);
                birdsController.SendMessage("roamArea", 80);
                birdsController.SendMessage("flockWidth", 80);
                floatTimer = 90;
                birds = 15;
                total = 15;
                break;
            case 9:
                birdsController.SendMessage("birds", 20);
                birdsController.SendMessage("roamArea", 90);
                birdsController.SendMessage("flockWidth", 90);
                floatTimer = 105;
                birds = 16;
                total = 16;
                break;
            case 10:
                birdsController.SendMessage("birds", 22);
                birdsController.SendMessage("roamArea", 100);
                birdsController.SendMessage("flockWidth", 100);
                floatTimer = 105;
                birds = 17;
                total = 17;
                break;
            case 11:
                birdsController.SendMessage("birds", 23);
                birdsController.SendMessage("roamArea", 110);
                birdsController.SendMessage("flockWidth", 110);
                floatTimer = 120;
                birds = 18;
                total = 18;
                break;
            case 12:
                birdsController.SendMessage("birds", 24);
                birdsController.SendMessage("roamArea", 120);
                birdsController.SendMessage("flockWidth", 120);
                floatTimer = 120;
                birds = 19;
                total = 19;
                break;

        }

        
    }

    // Update is called once per frame
    void Update()
    {
        buletCount.text = "" + guns.CurrentGun.Clip ;

        Scoretext.text = score.ToString();
        birds_txt.text = birds + "/" + total;
        // The complete flag makes the win coroutine start only once, and it also stops the
        // countdown below.
        if (birds <= 0 && !complete)
        {
            complete = true;
            StartCoroutine(levelComplete());
        }
        if (!complete && !lose)
        {
            floatTimer -= Time.deltaTime; // ... subtract the amount of time since the last frame ...
            duration = Mathf.FloorToInt(floatTimer); // ... and convert it to whole seconds.

            // Example: floatTimer 75.4 gives 1 minute and 15 seconds, so the text reads 01:15.
            int mins = (int)(floatTimer / 60); // Divide the timer by sixty to get the minutes.
            int secs = (int)(floatTimer % 60); // Use the remainder for the seconds.
            countDownText.text = string.Format("{0:00}:{1:00}", mins, secs);
        }
        // duration stops updating once complete or lose is set, so this branch only fires while
        // the round is still running.
        if (duration <= 0 && !lose)
        {
            _instance.HaveAnotherTimeSytem = true;
              duration = 0;
            lose = true;
            gamePlay1.SetActive(false);
            gamePaly2.SetActive(true);
            WatchVideoPenal.SetActive(true);
            PauseBtn = false;
            zoom.SetActive(false);
            fire.SetActive(false);
        if(crossHair.activeInHierarchy)
                {
                _bool = true;
                        crossHair.SetActive(false);
                        slider.gameObject.SetActive(false);
                    }
            // Freezes the game while the watch-video panel waits for the player to choose.
            Time.timeScale = 0;

        }
        else if (guns.CurrentGun.Clip <= 0 && !once && !lose)
        {
            once = true;
            StartCoroutine(bulletsFinished());
        }


    }
    bool once;

    IEnumerator bulletsFinished()
    {
        // The wait runs on scaled time, and the check after it shows the out-of-ammo panel only if
        // birds and time both remain. A round that has already been won or timed out in the
        // meantime does not get this panel.
        yield return new WaitForSeconds(.25f);
        if (birds > 0 && duration > 0)
        {
            lose = true;
            _instance.HaveAnotherTimeSytem = true;
            gamePlay1.SetActive(false);
            gamePaly2.SetActive(true);
            vidoPenalForBulet.SetActive(true);
            PauseBtn = false;
            zoom.SetActive(false);
            fire.SetActive(false);
            if (crossHair.activeInHierarchy)
            {
                _bool = true;
                crossHair.SetActive(false);
                slider.gameObject.SetActive(false);
            }
            Time.timeScale = 0;
        }
        once = false;
    }
    public static int reward;
    public void watchVideo(int videoType)
    {
        // Stored in a static field so its value outlives this call and can be read later.
        reward = videoType;
        ConsoliAds.Instance.ShowRewardedVideo(0);
    }// add time button
    public void AddTime(float _time)
    {
        // Restores the time scale set to 0 when the time-out panel opened.
        Time.timeScale = 1;
        // Example: a timer that ran down to -0.02 and gets 30 added becomes 29.98, which the next
        // Update shows as 00:29.
        floatTimer += _time;
        gamePlay1.SetActive(true);
       
      if(_bool)
        {
            _bool = false;
            crossHair.SetActive(true);
            slider.gameObject.SetActive(true);
        }
        zoom.SetActive(true);
        fire.SetActive(true);
        WatchVideoPenal.SetActive(false);
        _instance.HaveAnotherTimeSytem = false;
        // Clearing lose restarts the countdown in Update. The time-out branch cannot fire again
        // until the new duration drops to zero.
        lose = false;

    }
    // add bulet
    public void addBullet(int _bulet)
    {
        Time.timeScale = 1;
        // The loss check in Update reads this clip count each frame, so extra bullets keep the
        // out-of-ammo branch from firing again.
        guns.CurrentGun.Clip += _bulet;
        gamePlay1.SetActive(true);
        if (_bool)
        {
            _bool = false;
            crossHair.SetActive(true);
            slider.gameObject.SetActive(true);
        }
        zoom.SetActive(true);
        fire.SetActive(true);
        vidoPenalForBulet.SetActive(false);
        _instance.HaveAnotherTimeSytem = false;
        lose = false;
    }
    IEnumerator levelComplete()
    {
        // Hides both HUD panels at once, then waits 3 seconds of scaled time before showing the
        // result panel.
        gamePlay1.SetActive(false);
        gamePaly2.SetActive(false);
        yield return new WaitForSeconds(3f);

        levelCompletePanel.SetActive(true);
        // Ads are shown unless the NoAdss preference is exactly 1.
        if (PlayerPrefs.GetInt("NoAdss") != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
            ConsoliAds.Instance.ShowBanner(0);

        }
    }

    public void restart()
    {
        // Unfreezes time before reloading, since restart can be reached from a panel that set the
        // time scale to 0. The level1 scene reloads with the CurrentLevel preference unchanged, so
        // the same level replays.
        Time.timeScale = 1;
        SceneManager.LoadScene("level1");
    }
    public void home()
    {
        SceneManager.LoadScene("MenuAnimations");
        Debug.Log("Menu");

    }
    public void next()
    {
        // Moves to the next level and raises the unlocked level when needed. Example: CurrentLevel
        // 3 and Level 4 become CurrentLevel 4, which reaches 4, so Level becomes 5.
        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel")+1);
        if (PlayerPrefs.GetInt("CurrentLevel") >= PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        }


        // The label is set just before the scene load.
        levelText.text = "Level" + PlayerPrefs.GetInt("CurrentLevel");


        SceneManager.LoadScene("level1");
    }
    public void homeComplete()
    {
        // Same progress update as next, but returns to level selection instead of loading the next
        // level.
        PlayerPrefs.SetInt("CurrentLevel", PlayerPrefs.GetInt("CurrentLevel") + 1);
        if (PlayerPrefs.GetInt("CurrentLevel") >= PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        }


      
        
           SceneManager.LoadScene("LevelSelection");
        Debug.Log("Menu");
    }
    public void onChangeValue()
    {
                // Maps the slider to a whole zoom index. Example: a value of 0.37 times 10 is 3.7,
                // which floors to 3. This needs currentGun to hold at least five guns.
                currentGun[0].IndexZoom = Mathf.FloorToInt(slider.value * 10);
                currentGun[1].IndexZoom = Mathf.FloorToInt(slider.value * 10);
                currentGun[2].IndexZoom = Mathf.FloorToInt(slider.value * 10);
                currentGun[3].IndexZoom = Mathf.FloorToInt(slider.value * 10);
                currentGun[4].IndexZoom = Mathf.FloorToInt(slider.value * 10);
    }
    public void SkipVideo()  //on penal skip button
    {
        // Gives up on the time-out offer and shows the failed panel. The time scale stays at 0
        // because nothing here resets it.
        LvlFieldPanel.SetActive(true);
        gamePlay1.SetActive(false);
        gamePaly2.SetActive(false);
        WatchVideoPenal.SetActive(false);
        if (PlayerPrefs.GetInt("NoAdss") != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(0);
            ConsoliAds.Instance.ShowBanner(0);

        }
    }
    public void SkipVideo1()  //on penal skip button
    {
        // Same as SkipVideo, but closes the out-of-ammo panel instead of the time-out one.
        LvlFieldPanel.SetActive(true);
        gamePlay1.SetActive(false);
        gamePaly2.SetActive(false);
        vidoPenalForBulet.SetActive(false);
        if (PlayerPrefs.GetInt("NoAdss") != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(0);
            ConsoliAds.Instance.ShowBanner(0);
           
        }
    }
    public void levelSelection()
    {
        SceneManager.LoadScene("LevelSelection");
    }
}
