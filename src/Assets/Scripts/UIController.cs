/*
 * Runs the menu and in-game buttons, keeps the shared "sound" preference and its toggles in step,
 * handles the back key, shows interstitial ads and switches scenes through the bl_SceneLoader.
 * BtnControl picks what a button does by which panel object is currently active in the scene.
 * Pausing freezes Time.timeScale, disables the action camera and hides the gameplay HUD, and
 * Resume undoes each step. The isBack and isRetry flags stop the back key from acting once an exit
 * or retry is under way.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    public Toggle Tmusic;
    /// <summary>
    /// Music source started and paused by both toggles, since they share one preference.
    /// </summary>
    public AudioSource Musix;
    public Toggle Sounds;
    public AudioSource btnSound;
    public GameObject MainCamera;
    public GameObject setting_panel;
    /// <summary>
    /// Every scene change in this class goes through this loader.
    /// </summary>
    public bl_SceneLoader loading;
    public GameObject GamePlayHud;
    public GameObject MainMenuHud;
    public GameObject ExitPannel;
    public bool isBack;
    public bool isRetry;
    public bool isPause;

    void Awake()
    {
        // Each scene using this script needs an active object named "Admob" carrying
        // GoogleMobileAdsDemoScript; Find returns null otherwise and the call throws.
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
        if (Application.loadedLevelName == "GamePlay")
        {
            Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
            AppLovin.InitializeSdk();
        }

        // A missing key reads as 0, so the first run turns sound on and records that it has run.
        if (PlayerPrefs.GetInt("first_time") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.SetInt("first_time", 1);
        }
        CheckSoundToggle();
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            Tmusic.isOn = true;
            Musix.Play();
        }
        else
        {
            Tmusic.isOn = false;
            Musix.Stop();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isBack == false && isRetry == false)
            { // if button pressed is esc and no panel is visible then proceed
                // Resets the time scale first, since a pause may have left it at 0.
                Time.timeScale = 1f;
                if (SceneManager.GetActiveScene().name != "LiveMainMenu")
                {
                    // GameObject.Find only returns active objects, so this checks whether any of
                    // these panels is showing; LoaderRoot covers a scene load already in progress.
                    if (    GameObject.Find("PauseMenu")
                        ||  GameObject.Find("LevelUp")
                        ||  GameObject.Find("GameOver")
                        ||  GameObject.Find("LoaderRoot")
                        )
                    { // if esc is pressed while pauseMenu, gameOver & levelUp panel is visible then no need to do anything 
                        return;
                    }
                    else
                    {
                        loading.LoadLevel("LiveMainMenu");
                    }
                }

                // Checked after the branch above, so back in the main menu opens the exit panel
                // and hides the menu HUD and the small native ad.
                if (SceneManager.GetActiveScene().name == "LiveMainMenu")
                {
                    ExitPannel.SetActive(true);
                    MainMenuHud.SetActive(false);
                    GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().DestroyNativeExpressAdViewSmall();
                    Debug.Log("Quit");
                }
                // This class never clears isBack, so after one handled press further presses are
                // ignored by this instance.
                isBack = true;
            }
        }
    }

    public void ExitYes()
    {
        Application.Quit();
    }

    public void ExitNo()
    {
        // Declining the exit reloads the main menu scene rather than just hiding the panel, and
        // brings the small native ad back.
        loading.LoadLevel("LiveMainMenu");
        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowNativeExpressAdViewSmall();
    }

    public void ArcheryGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.velbeno.archery.hunter2");
    }

    public void DogGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.velbeno.Wild.GreyHound.Dog.Racing");
    }
    //checking sound toggle
    private void CheckSoundToggle()
    {
        // Only the scene with build index 0 has its sound toggle set here; other scenes leave
        // Sounds untouched.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            if (Application.loadedLevel == 0)
            {
                Sounds.isOn = true;
            }
        }
        else
        {
            if (Application.loadedLevel == 0)
            {
                Sounds.isOn = false;
            }
        }
    }

    //playbutton
    public void BtnControl(string btnName)
    {
        // Find only sees active objects, so the branch depends on which panel is showing. The
        // main-menu and pause checks exclude each other, but the GameOver and LevelUp chain below
        // still runs after either of them.
        if (GameObject.Find("MainMenu"))
        {
            if (btnName == "Play")
            {
                if (GameObject.Find("Admob"))
                {
                    GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().DestroyNativeExpressAdViewSmall();
                    // The native ad is removed before the interstitial is shown over the scene
                    // change.
                    GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                }
                 
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                   btnSound.Play();
                }
                loading.LoadLevel("LevelSelection");
            }

            if (btnName == "Rate")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.velbeno.archery.hunter");
            }

            if (btnName == "More")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Application.OpenURL("https://play.google.com/store/apps/developer?id=VelbeNo");
            }
            if (btnName == "setting")
            {
                setting_panel.SetActive(true);
            }
        }

        else if (GameObject.Find("PauseMenu"))
        {
            if (btnName == "Resume")
            {
                
                    if (PlayerPrefs.GetInt("sound") == 1)
                    {
                        btnSound.Play();
                    }
                    // SendMessage reaches any component on GameManager with an UnLoadMenu method;
                    // re-enabling the camera, showing the HUD and restoring time scale undo what
                    // Pause does.
                    GameObject.Find("GameManager").SendMessage("UnLoadMenu", 1);
                    GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = true;
                    GamePlayHud.SetActive(true);
                    Time.timeScale = 1f;
                    // Requests fresh interstitials so one can be ready for the next pause.
                    GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
                    AppLovin.PreloadInterstitial();
            }
            if (btnName == "Retry")
            {
                Time.timeScale = 1f;
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                GameObject.Find("PauseMenu").SetActive(false);
                GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = true;
                loading.LoadLevel("GamePlay");
                // isRetry keeps Update's back key handling idle while the reload happens.
                isRetry = true;
            }
            if (btnName == "Main")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Time.timeScale = 1f;
                GameObject.Find("PauseMenu").SetActive(false);
                loading.LoadLevel("Splash");
            }
        }


        if (GameObject.Find("GameOver"))
        {
            if (btnName == "Retry")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                    Time.timeScale = 1f;
                }
                loading.LoadLevel("GamePlay");
                GameObject.Find("GameOver").SetActive(false);
                isRetry = true;
            }

            if (btnName == "Main")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                loading.LoadLevel("Splash");
                GameObject.Find("GameOver").SetActive(false);
                Time.timeScale = 1f;
                
            }
        }

        else if(GameObject.Find("LevelUp"))
        {
            Debug.Log("Level complete");
            if (btnName == "Next")
            {
                // Levelup counts progress. At 8, Next returns to the main menu; otherwise, for
                // example, 3 becomes 4 and level selection opens.
                if (PlayerPrefs.GetInt("Levelup") == 8)
                {                    
                        loading.LoadLevel("LiveMainMenu");
                }
                else
                { 
                    PlayerPrefs.SetInt("Levelup", PlayerPrefs.GetInt("Levelup") + 1);
                    loading.LoadLevel("LevelSelection");
                    GameObject.Find("LevelUp").SetActive(false);
                    Time.timeScale = 1f;
                }

            }

            if (btnName == "Main")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Debug.Log("main button press");
                loading.LoadLevel("Splash");
                Time.timeScale = 1f;
                GameObject.Find("LevelUp").SetActive(false);
            }

            if (btnName == "Retrys")
            {
                if (PlayerPrefs.GetInt("sound") == 1)
                {
                    btnSound.Play();
                }
                Time.timeScale = 1f;
                loading.LoadLevel("GamePlay");
                GameObject.Find("LevelUp").SetActive(false);
                isRetry = true;
            }
        }
        else
        {
            //playing pause sound
            if (PlayerPrefs.GetInt("sound") == 1)
            {
                // This branch runs whenever neither GameOver nor LevelUp is active, whatever the
                // button name, so the click sound plays before the name is checked.
                btnSound.Play();
            }
            if (btnName == "Pause")
            {
                // Pressing pause while any of these panels is already showing does nothing.
                if (     GameObject.Find("PauseMenu")
                    ||  GameObject.Find("LevelUp")
                    ||  GameObject.Find("GameOver")
                    )
                { // if pause is pressed while pauseMenu, gameOver & levelUp panel is visible then no need to do anything 
                }else{
                    // Tries the ad sources in order and shows at most one: a preloaded AppLovin
                    // interstitial, else a loaded AdMob interstitial, else a ready Unity Ads
                    // video.
                    if (AppLovin.HasPreloadedInterstitial())
                    {
                        AppLovin.ShowInterstitial();
                    }
                    else if (GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().IsInterstitialLoaded())
                    {
                        GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                    }
                    else if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                    }
                    // Disabling the camera script and setting time scale to 0 freezes play behind
                    // the pause menu.
                    GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled = false;
                    GameObject.Find("GameManager").SendMessage("LoadMenu", 1);
                    GamePlayHud.SetActive(false);
                    Time.timeScale = 0f;
                }
            }
        }
    }

    //sound and music toggle
    public void ToggleMusic()
    {
        // ToggleMusic and ToggleSound write the same "sound" key, which also gates button clicks
        // here and the horse audio in PlayerAI.
        if (Tmusic.isOn)
        {
            PlayerPrefs.SetInt("sound", 1);
            Musix.Play();
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            Musix.Pause();
        }

    }

    public void ToggleSound()
    {
        if (Sounds.isOn)
        {
            PlayerPrefs.SetInt("sound", 1);
            Musix.Play();
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            Musix.Pause();
        }

    }
    void Start()
    {
        // An unset float reads as 0, so sensitivity defaults to 5; a stored 0 is replaced as well.
        if (PlayerPrefs.GetFloat("sensivity") == 0)
        {
            PlayerPrefs.SetFloat("sensivity", 5);
        }

        if (Application.loadedLevelName == "LiveMainMenu")
        {
            // In the main menu the camera travels the "camerapath" path over 400 seconds, then
            // back, repeating.
            iTween.MoveTo(MainCamera, iTween.Hash("path", iTweenPath.GetPath("camerapath"), "time", 400, "looptype", iTween.LoopType.pingPong));
        }
        // Time scale carries over between scene loads, so a scene entered from a frozen pause
        // starts running again.
        Time.timeScale = 1f;

        AppLovin.PreloadInterstitial();
    }

    public void skipButton(string btn_skip)
    {
        if (btn_skip == "skip")
        {
            // SendMessage calls SkipButton on each component of the active "horse" object that has
            // one, such as PlayerAI, which hands control to the player at once.
            GameObject.Find("horse").SendMessage("SkipButton");
        }
    }
}
