/*
 * Runs one level of a farming game: it shows that level's story text, counts a fuel value down
 * once a second, and watches a completion flag on the attached implement to award coins and unlock
 * the next level. Start reads the level number and the saved sound and control settings, then
 * lateStart freezes time behind the story panel until CloseStory restores it. The countdown and
 * the completion check share levelOver and isGameOver, so only one of game over or level complete
 * can happen. Retry and NextLevel both reload the active scene through one coroutine that drives a
 * loading bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake; other scripts reach the current level's manager through it.
	/// </summary>
	public static GameManager Instance;

    public GameObject SoundOnBtn;
    public GameObject SoundOffBtn;

    /// <summary>
    /// Indexed by the saved Control value 0, 1 or 2; controlSprite holds the selected looks at 0 to
    /// 2 and the unselected looks at 3 to 5, with slot 0 using 3, slot 1 using 4 and slot 2 using
    /// 5.
    /// </summary>
    public Image[] controlImage;

    public Sprite[] controlSprite;

    public GameObject loadingObj;
    public Image Loadingstatus;

    /// <summary>
    /// Grows by 0.01 each frame of loading, so the bar reaches 1 after 100 frames whatever the real
    /// progress is.
    /// </summary>
    float loadingFill;


    /// <summary>
    /// Seconds of fuel; at 300 the level ends after 300 timer calls one second apart.
    /// </summary>
    public int fuelValue=300;

    bool levelOver;

    public GameObject pnStory;
    public Text txtStory;

  
    public GameObject cash;
    public Text cash_Text;
    public int level;
    public AttachedDttached lvlchk;

   
    public Text txtTimer;
    bool isGameOver;

    public GameObject pnLevelComplete;
    public GameObject pnGameOver;

    public GameObject pnPaused;
    public GameObject nextButton;

    public TracktorParticle[] tracktor;

    /// <summary>
    /// Indexed by level minus one; the 24 entries match the level cap of 24 used in Start,
    /// NextLevel and LevelComplete.
    /// </summary>
    string[] stories = {      
      "Welcome to season, Follow the arrow direction, joint Plowing machine and go in the field.",    
          "Always follow the arrow direction, joint seeder machine and seed the wheat", 
           "Its time to give the water to small wheat plants, go in field with tank",
           "Wow now its time to harvest the field, because the wheat is ready now",
          "Its new season, Plow the field for sunflower crop.",
          "Seed the sunflower in field with tractor drill.",
          "Give water to sunflower plants.",
          "Its time to eat something. Harvest the sunflower crop and enjoy it.",
          "Its time to craft corn, plow the field for corn.",
          "Its seeding time, seed the corn crop.",
          "Small plants need water, joint the tank and give them water.",
          "The crop is ready now for market, Harvest it with harvestor.",

           "Sugarcane most commonly used in sugar mills and for animals, Plow the field for sugarcane crop.",
           "Seeding is much different from other crops, seed the field.",

          "Watering is most improtant for sugarcane in perfect time. Go with water tank.",
         "Harvest and enjoy this weather, Hope you like this game. Please rate the game and share your experience with us. Thank you for your support",

        "Its new season, Plow the field for Rice crop.",
          "Seed the Rice in field with tractor drill.",
          "Give water to Rice plants.",
          "Its time to eat something. Harvest the Rice crop and enjoy it.",

          "Its new season, Plow the field for Cotton crop.",
          "Its seeding time, seed the Cotton crop.",
          "Small plants need water, joint the tank and give them water.",
          "The crop is ready now for market, Harvest it with harvestor."
    };


    private void Start()
    {

        pnStory.SetActive(true);
        level = Preferences.Instance.Level;
        // Level 1 shows stories[0]; Level must lie between 1 and 24 for the index to exist.
        txtStory.text = stories[level-1];
       

        AudioListener.pause = false;
        if (level == 24)
        {
            // The last level has no level after it.
            nextButton.SetActive(false);
        }
        txtTimer.text = fuelValue.ToString();
        // Calls timer every second after a one second delay; the method is named by string, so
        // renaming timer silently stops the countdown.
        InvokeRepeating("timer", 1, 1);


        // Completion is read from whichever of the front or behind implement is active in the
        // hierarchy.
        if (LevelManager.Instance.front.activeInHierarchy)
        {
            lvlchk = LevelManager.Instance.front.GetComponent<AttachedDttached>();

        }
        else
        {
            lvlchk = LevelManager.Instance.behind.GetComponent<AttachedDttached>();
        }
        Invoke("lateStart", 0.5f);

        // A value of 0, which is also what a missing key gives, means sound on.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            SoundOnBtn.SetActive(true);
            SoundOffBtn.SetActive(false);
            AudioListener.pause = false;
        }
        else
        {
            AudioListener.pause = true;
            SoundOnBtn.SetActive(false);
            SoundOffBtn.SetActive(true);
        }


        // Only the saved choice's slot gets its selected sprite here.
        if (PlayerPrefs.GetInt("Control") == 0)
        {
            controlImage[0].sprite = controlSprite[0];
        }
        else if (PlayerPrefs.GetInt("Control") == 1)
        {
            controlImage[1].sprite = controlSprite[1];
        }
        else
        {
            controlImage[2].sprite = controlSprite[2];

        }



    }

    void lateStart()
    {
        // Freezes the game half a second in, behind the story panel, until CloseStory sets the
        // time scale back to 1. A story already closed leaves the game running.
        if (pnStory.activeSelf)
        {
            Time.timeScale = 0.0f;
        }

    }




    void Awake()
    {
        Instance = this;
        LevelSelection.hideDialog();
        
    }





    void timer()
    {
        if (!levelOver) {
            // With fuel at 1, this call makes it 0, shows the game over panel and the advert, and
            // writes 0; isGameOver then blocks repeats while fuel keeps dropping below zero
            // undisplayed.
            fuelValue--;
            if (fuelValue <= 0)
            {

                if (!isGameOver) {
                    GameOver();
                    isGameOver = true;
                    txtTimer.text = fuelValue.ToString();
                    FacebookAdManager.Instance.ShowInterstitial();
                }

            }
            else
            {
                txtTimer.text = fuelValue.ToString();
            }
        }
    }



    void Update()
    {
        if (lvlchk.isLevelCompleted)
        {
            // Update polls every frame. LevelComplete sets levelOver and the flag is cleared, so
            // the reward and advert happen once. After game over the level cannot complete.
            if (!levelOver && !isGameOver)
            {
                LevelComplete();
                lvlchk.isLevelCompleted = false;
                FacebookAdManager.Instance.ShowInterstitial();

            }
        }

    }



    public void Paused()
    {
        pnPaused.SetActive(true);
        // Resume puts the time scale back to 1.
        Time.timeScale = 0.0f;
    }


    public void Resume()
    {
        Time.timeScale = 1;
        pnPaused.SetActive(false);
    }



    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }


    public void Retry()
    {
        // The time scale carries over into the reloaded scene, so a retry from the paused state
        // must unfreeze it first.
        Time.timeScale = 1.0f;
       

        loadingObj.SetActive(true);
        StartCoroutine(LoadYourAsyncSceneRetry());


    }

    IEnumerator LoadYourAsyncSceneRetry()
    {

        // Waits one frame so the loading panel is drawn before loading starts.
        yield return null;

        AsyncOperation op = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        // While activation is held back, Unity stops progress at 0.9, which is why the check below
        // allows activation at that point.
        op.allowSceneActivation = false;

        while (!op.isDone)
        {
            loadingFill += 0.01f;
            // Progress stays below 1 here, so the bar shows loadingFill, e.g. 0.3 after 30 frames;
            // the scene switch then replaces this object.
            if (op.progress < 1)
            {
                Loadingstatus.fillAmount = loadingFill;
            }
            else
            {
                Loadingstatus.fillAmount = op.progress;
            }

            if (op.progress >= 0.9f)
            {
                op.allowSceneActivation = true;

              
            }

            yield return null;
        }
    }



    public void NextLevel()
    {

        // At level 24 the number stays, so the last level is replayed.
        if (level < 24)
        {
            Preferences.Instance.Level++;
           
        }
        
        loadingObj.SetActive(true);
        // The same scene is reloaded; its Start reads the new Level to pick the story.
        StartCoroutine(LoadYourAsyncSceneRetry());
    }


    void LevelComplete()
    {
        Preferences.Instance.Coins += 1000;        
        levelOver = true;
        int levelUnlock = Preferences.Instance.LevelUnlock;
        pnLevelComplete.SetActive(true);
        // Only beating the highest unlocked level unlocks more: playing level 5 with unlock 5
        // gives 6, while replaying level 3 with unlock 6 changes nothing.
        if (Preferences.Instance.Level == levelUnlock && Preferences.Instance.Level<24)
        {
            Preferences.Instance.LevelUnlock++;
        }

        

    }

    IEnumerator Load_Done()
    {
        yield return new WaitForSeconds(1.0f);
       
        Time.timeScale = 0.0f;

    }

    void GameOver()
    {
        
            pnGameOver.SetActive(true);
    }


    public void CloseStory()
    {
        Time.timeScale = 1.0f;
        // Reapplies the saved setting, since Start always unpaused audio first; a nonzero value
        // keeps it paused.
        AudioListener.pause = PlayerPrefs.GetInt("Sound") != 0;
        pnStory.SetActive(false); 
    }




    public void SoundOff()
    {
        // 1 means off and 0 means on, as read by Start and CloseStory.
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.pause = true;
    }

    public void SoundOn()
    {
        PlayerPrefs.SetInt("Sound", 0);
        AudioListener.pause = false;
    }




    public void TiltBtn()
    {
            // Marks tilt as selected and shows the other two slots in their unselected looks.
            PlayerPrefs.SetInt("Control",2);
            controlImage[2].sprite = controlSprite[2];
            controlImage[0].sprite = controlSprite[3];
            controlImage[1].sprite = controlSprite[4];
        
    }


    public void ArrowBtn()
    {
        // Slot 1 selected; slots 0 and 2 take their unselected sprites 3 and 5.
        PlayerPrefs.SetInt("Control", 1);
            controlImage[1].sprite = controlSprite[1];
            controlImage[0].sprite = controlSprite[3];
        controlImage[2].sprite = controlSprite[5];
        
    }

    public void SteeringBtn()
    {
        // Slot 0 selected; slots 1 and 2 take their unselected sprites 4 and 5.
        PlayerPrefs.SetInt("Control", 0);
        controlImage[0].sprite = controlSprite[0];
           
        controlImage[2].sprite = controlSprite[5];
        controlImage[1].sprite = controlSprite[4];
        }


}
