/*
 * Drives the main menu: it switches between the screens in AllScreens, restores the saved sound
 * setting, handles Escape and the rate-us and quit panels, and unlocks practice mode after a set
 * number of watch-video presses. Each screen button shows one index of AllScreens and hides the
 * rest, and it also sets the shared MenuItems, vehicles and storeCam objects to match. State that
 * must outlast the scene is kept in PlayerPrefs under the keys "sound", "RateUs", "P", "AdCounter"
 * and "LevelNStars".
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUIHandler : MonoBehaviour
{
    [System.Serializable]
    public class LevelsStar
    {
        public string name;
        public GameObject[] stars;
    }

    public GameObject[] AllScreens;
    public GameObject QuitPanel;
    public GameObject MenuItems;
    public GameObject vehicles;
    public Text countText;
    public GameObject RateUsPanel;
    /// <summary>
    /// Indexed by level number, 0 to 9, so ShowLevelsStars needs at least ten entries.
    /// </summary>
    public LevelsStar[] levelStarts;
    public GameObject soundOFF, soundON;
    public GameObject storeCam;
    public Text videoCounterText;
    int videoCounter;
    public GameObject watchButton, LockImage, practiceModeButton;

    bool panelShown = true;

    // Use this for initialization
    void Start()
    {
        Time.timeScale =1;
        storeCam.SetActive(false);


        // A stored "sound" value of 1 means muted, because SoundOFF writes 1 and SoundON writes 0.
        // An unset key reads as 0, so a first launch starts with sound on.
        if (PlayerPrefs.GetInt("sound") != 1)
        {
            SoundManager.instance.MainMenuSound();
            SoundON();
        }
        else
        {
            SoundOFF();
        }


        // "P" is set to 1 by WatchVideoToUnlockPracticeMode. This repeats that method's unlock UI,
        // so the unlock survives a reload.
        if (PlayerPrefs.GetInt("P") == 1)
        {
            watchButton.SetActive(false);
            LockImage.SetActive(false);
            practiceModeButton.GetComponent<Button>().interactable = true;
            videoCounterText.enabled = false;
        }


        // 3 is the default number of presses still needed. It must match the default used in
        // WatchVideoToUnlockPracticeMode.
        videoCounterText.text = PlayerPrefs.GetInt("AdCounter",3).ToString();

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // panelShown flips on every Escape press and becomes the panel's active state.
            // RateUsBack and QuietPanelNo flip it too when they close a panel.
            panelShown = !panelShown;

            // Until the player has gone to the rating page, Escape opens the rate-us panel instead
            // of the quit panel.
            if (PlayerPrefs.GetInt("RateUs") != 1)
                RateUsPanel.SetActive(panelShown);
            else
                QuitPanel.SetActive(panelShown);
        }
    }

    public void PlayButtonClick()
    {
        SoundManager.instance.ButtonSound();
        // Index 2 is shown together with the store camera. MenuItems is hidden from the else
        // branch, so it is hidden only when AllScreens has some index other than 2.
        for (int i = 0; i < AllScreens.Length; i++)
        {
            if (i == 2)
            {
                AllScreens[i].SetActive(true);
                storeCam.SetActive(true);
            }
            else
            {
                AllScreens[i].SetActive(false);
                MenuItems.SetActive(false);

            }
        }
    }

    public void RobotButtonClick()
    {
        SoundManager.instance.ButtonSound();
        for (int i = 0; i < AllScreens.Length; i++)
        {

            // Index 1 is the vehicle-selection screen. Here storeCam is turned off, while the
            // other screen buttons turn it on.
            if (i == 1)
            {
                AllScreens[i].SetActive(true);
                vehicles.SetActive(true);
            }
            else
            {
                AllScreens[i].SetActive(false);
                MenuItems.SetActive(false);
                storeCam.SetActive(false);
            }
        }
    }



    public void CareerModeButtonClick()
    {
        SoundManager.instance.ButtonSound();
        for (int i = 0; i < AllScreens.Length; i++)
        {
            if (i == 3)
            {
                AllScreens[i].SetActive(true);
                storeCam.SetActive(true);
                MenuItems.SetActive(false);
            }
            else
            {
                AllScreens[i].SetActive(false);
            }
        }
        // Star icons are refreshed each time this screen opens, so stars saved during play show
        // up. Icons are only ever turned on here, never off.
        ShowLevelsStars();

    }

    /// <summary>
    /// id is the index of the screen to return to. vehicles and storeCam are switched off whenever
    /// at least one other screen exists.
    /// </summary>
    public void BackButtonClick(int id)
    {


        SoundManager.instance.ButtonSound();
        for (int i = 0; i < AllScreens.Length; i++)
        {


            if (i == id)
            {
                AllScreens[i].SetActive(true);
                MenuItems.SetActive(true);
            }
            else
            {
                AllScreens[i].SetActive(false);
                vehicles.SetActive(false);
                storeCam.SetActive(false);
            }
        }


    }


    public void StoreButtonClick(int id)
    {
        SoundManager.instance.ButtonSound();
        for (int i = 0; i < AllScreens.Length; i++)
        {
            if (i == id)
            {
                AllScreens[i].SetActive(true);
                storeCam.SetActive(true);
                MenuItems.SetActive(false);
            }
            else
            {
                AllScreens[i].SetActive(false);
            }
        }
    }


    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void RateUs()
    {
        // Opens the platform store page for this app's bundle id. Saving "RateUs" = 1 makes every
        // later Escape press open the quit panel.
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
        PlayerPrefs.SetInt("RateUs", 1);
    }

    public void RateUsBack()
    {

        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
        PlayerPrefs.SetInt("RateUs", 1);

        RateUsPanel.SetActive(false);
        // The flip keeps panelShown in step with the now-hidden panel, so the next Escape press
        // opens a panel instead of leaving it shut.
        panelShown = !panelShown;
    }

    public void RateUsNO()
    {

        Application.Quit();
    }

    public void RemoveAllAds()
    {
        // Looks up the purchase object by its scene name "OpenIAB" each time the button is
        // pressed.
        GameObject.Find("OpenIAB").GetComponent<InAppBtn>().PurchaseCall("thisbuy_pro");
    }

    public void QuiitButtonClick()
    {
    }
    public void QuietPanelYes()
    {
        Application.Quit();
    }
    public void QuietPanelNo()
    {

        panelShown = !panelShown;
        QuitPanel.SetActive(false);
    }

    public void SoundON()
    {

        soundON.SetActive(true);
        soundOFF.SetActive(false);
        SoundManager.instance.SoundClips.enabled = true;
        SoundManager.instance.musicClips.enabled = true;
        PlayerPrefs.SetInt("sound", 0);
        print("0");

    }

    public void SoundOFF()
    {
        soundON.SetActive(false);
        soundOFF.SetActive(true);
        SoundManager.instance.SoundClips.enabled = false;
        SoundManager.instance.musicClips.enabled = false;
        PlayerPrefs.SetInt("sound", 1);
    }

    /// <summary>
    /// Each press while "P" is 0 takes one from "AdCounter" and saves it. For example 3 becomes 2,
    /// then 1, then 0, and the third press runs the unlock branch. After that, "P" is 1 and the
    /// stored counter stays 0, so later presses run the unlock branch again.
    /// </summary>
    public void WatchVideoToUnlockPracticeMode()
    {
        videoCounter = PlayerPrefs.GetInt("AdCounter", 3);
        print(videoCounter);
        if (videoCounter > 0 && PlayerPrefs.GetInt("P") == 0)
        {
            videoCounter--;
            PlayerPrefs.SetInt("AdCounter", videoCounter);
            print("cout");
            videoCounterText.text = videoCounter.ToString();

        }
        if (videoCounter == 0)
        {
            videoCounter = -1;
            print("hhhh");

            PlayerPrefs.SetInt("P", 1);
            watchButton.SetActive(false);
            LockImage.SetActive(false);
            practiceModeButton.GetComponent<Button>().interactable = true;
            videoCounterText.enabled = false;
        }
    }

    public void ShowLevelsStars()
    {
        // Star counts are read from keys "Level0Stars" to "Level9Stars". For example,
        // "Level3Stars" = 2 turns on levelStarts[3].stars[0] and stars[1].
        for (int j = 0; j < 10; j++)
        {
            for (int m = 0; m < PlayerPrefs.GetInt("Level" + j + "Stars", 0); m++)
            {
                levelStarts[j].stars[m].SetActive(true);
            }
        }
    }

}
