/*
 * Drives the main menu scene's panel flow: home panel, car display and car selection, mode choice,
 * environment choice and level list, then loading the "GamePlay" scene with the chosen level and
 * mode saved in PlayerPrefs. Awake restores the saved music state and can jump straight to
 * environment selection when PlayUI's static flag is set. Start unlocks level and environment
 * buttons from per-level string flags in PlayerPrefs, and Update keeps polling PlayerPrefs for the
 * ad-removal and unlock-all flags and Garage's flag to refresh the coin label. Ad calls go through
 * AdsManager.Instance and are skipped whenever "ADSUNLOCK" is 1. Several steps are chained by
 * Invoke or StartCoroutine with method names as strings, so renaming those methods stops the
 * chains.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Audio;

public class MainMenu : MonoBehaviour {
    /// <summary>
    /// ExitPanel and ExitPanel111 are separate objects: Exit and ExitNo toggle ExitPanel111, while
    /// OnNoBtnClick hides ExitPanel.
    /// </summary>
    public GameObject MainMenuPanel,AddButton, CarSelectionPanel,LoadingPanel, LevelsPanel,ModePanel, ExitPanel, EnviromentSelectionPanel, Cars, ExitPanel111;
    /// <summary>
    /// Enviroments is indexed 0 to 5 by City through Water, so it needs at least six entries;
    /// GamesLinksButtons needs at least four for the rotation below.
    /// </summary>
    public GameObject[] Enviroments,GamesLinksButtons;
    /// <summary>
    /// Start indexes LevelButtons up to 28 and Enviromentsbuttons up to 3. Every LevelButtons entry
    /// needs a child named "LockImage", or FindChild returns null and the SetActive call throws.
    /// </summary>
    public Button[] LevelButtons,Enviromentsbuttons;
    public Sprite soundOn,soundOff;
    public Button sound;
    public AudioMixer audio;
    /// <summary>
    /// Mirrors the mixer's "Music" level so musicOnff knows which way to toggle; it starts true, so
    /// with no saved preference the music counts as on.
    /// </summary>
    bool isSoundOn = true;
    public Text TotalCoins;
    void Awake () {
        
        // Shows the banner one second after load through addelay; this runs whichever branches
        // follow.
        Invoke("addelay",1);
        // Time.timeScale carries over between scenes, so a value of 0 left by a paused gameplay
        // scene is reset here.
        Time.timeScale = 1;
        
        // PlayUI sets this before coming back to the menu; it is cleared at once, so only the
        // first menu load after it skips the home panel.
        if (PlayUI.IsNextLevelButtonClick == true)
        {
            PlayUI.IsNextLevelButtonClick = false;
            MainMenuPanel.SetActive(false);
            EnviromentSelectionPanel.SetActive(true);
        }
        // "Sound" is 1 for muted and 2 for on. A missing key reads as 0, which leaves the mixer
        // and sprite as set in the scene. -80 dB is the mixer's floor, which is effectively
        // silent.
        if (PlayerPrefs.GetInt("Sound") == 1) {
            audio.SetFloat("Music", -80);
            sound.image.sprite = soundOff;
            isSoundOn = false;
        } else if (PlayerPrefs.GetInt("Sound") == 2) {
            audio.SetFloat("Music", 0);
            sound.image.sprite = soundOn;
            isSoundOn = true;
        }
	}

    /// <summary>
    /// These methods form a loop in which each one shows the next link button and schedules the
    /// next step three seconds later: 0, 1, 2, 3, then AllButtonsOff returns to 0. One full cycle
    /// takes 12 seconds. None of the other methods in this class start it.
    /// </summary>
    public void GameLinkButton0OFF()
    {
        GamesLinksButtons[0].SetActive(false);
        GamesLinksButtons[1].SetActive(true);
        Invoke("GameLinkButton1OFF", 3);
    }

    public void GameLinkButton1OFF()
    {
        GamesLinksButtons[1].SetActive(false);
        GamesLinksButtons[2].SetActive(true);
        Invoke("GameLinkButton2OFF", 3);
    }
    public void GameLinkButton2OFF()
    {
        GamesLinksButtons[2].SetActive(false);
        GamesLinksButtons[3].SetActive(true);
        Invoke("AllButtonsOff", 3);
    }
    /// <summary>
    /// Hides buttons 1 to 3 rather than only 3; GameLinkButtonOn then shows button 0 and re-arms
    /// the chain.
    /// </summary>
    public void AllButtonsOff()
    {
        GamesLinksButtons[2].SetActive(false);
        GamesLinksButtons[3].SetActive(false);
        GamesLinksButtons[1].SetActive(false);
        GameLinkButtonOn();
    }
    public void GameLinkButtonOn()
    {
        GamesLinksButtons[0].SetActive(true);
        Invoke("GameLinkButton0OFF", 3);
    }
    /// <summary>
    /// Opens a fixed store page through Application.OpenURL; the next method does the same for a
    /// different page.
    /// </summary>
    public void ShabiiiiiiiiiiiiDon()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.water.park.stuntman.game.free");
    }
    public void Faizannnnnnnnnnnnn()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntman.bike.game.free");
    }

    void Start () {
        // Throws if no GameObject named "Canvas" with an AudioSource exists in the scene.
        GameObject.Find("Canvas").GetComponent<AudioSource>().Play();
        // A missing "Totalcoins" key reads as 0.
        TotalCoins.text = PlayerPrefs.GetInt("Totalcoins").ToString();
        // Each block checks one "Unlock" key for the exact string "T". A missing key returns an
        // empty string, so that level stays locked as set in the scene. Button indices do not
        // follow the numbers in the key names, so these pairings are the only link between a key
        // and its button. Nothing here relocks a button.
        if (PlayerPrefs.GetString("LevelTwentySevenUnlock").Equals("T"))
        {
            LevelButtons[2].interactable = true;
            LevelButtons[2].transform.FindChild("LockImage").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("LevelTwentyEightUnlock").Equals("T"))
        {
            LevelButtons[1].interactable = true;
            LevelButtons[1].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelThirtyUnlock").Equals("T"))
        {
            LevelButtons[3].interactable = true;
            LevelButtons[3].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelTwentySixUnlock").Equals("T"))
        {
            LevelButtons[0].interactable = true;
            LevelButtons[0].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        // LevelTwentyFourUnlock, LevelOneUnlock, LevelSixteenUnlock and LevelFiveUnlock also
        // enable environment buttons 0, 1, 2 and 3 in that order.
        if (PlayerPrefs.GetString("LevelTwentyFourUnlock").Equals("T"))
        {
            print("AAAAAAAAAAAAAAAAAAAAAAAAAAA");
            Enviromentsbuttons[0].interactable = true;
            LevelButtons[4].interactable = true;
            LevelButtons[4].transform.FindChild("LockImage").gameObject.SetActive(false); 
        }

        if (PlayerPrefs.GetString("LevelTwelveUnlock").Equals("T"))
        {
            print("DFHLJFEAHLKEFGKHEGHGE");
            LevelButtons[5].interactable = true;
            LevelButtons[5].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelSixUnlock").Equals("T"))
        {
            LevelButtons[6].interactable = true;
            LevelButtons[6].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelEighteenUnlock").Equals("T"))
        {
            LevelButtons[7].interactable = true;
            LevelButtons[7].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelTwentyFiveUnlock").Equals("T"))
        {
            LevelButtons[8].interactable = true;
            LevelButtons[8].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelThirtyfiveUnlock").Equals("T"))
        {
            LevelButtons[9].interactable = true;
            LevelButtons[9].transform.FindChild("LockImage").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("LevelOneUnlock").Equals("T"))
        {
            Enviromentsbuttons[1].interactable = true;
            LevelButtons[10].interactable = true;
            LevelButtons[10].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelSevenUnlock").Equals("T"))
        {
            print("AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA");
            LevelButtons[11].interactable = true;
            LevelButtons[11].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelThirteenUnlock").Equals("T"))
        {
            LevelButtons[12].interactable = true;
            LevelButtons[12].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelNineteenUnlock").Equals("T"))
        {
            LevelButtons[13].interactable = true;
            LevelButtons[13].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelThirtyOneUnlock").Equals("T"))
        {
            LevelButtons[14].interactable = true;
            LevelButtons[14].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelSixteenUnlock").Equals("T"))
        {
            Enviromentsbuttons[2].interactable = true;
            LevelButtons[15].interactable = true;
            LevelButtons[15].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelFourteenUnlock").Equals("T"))
        {
            LevelButtons[16].interactable = true;
            LevelButtons[16].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelFourUnlock").Equals("T"))
        {
            LevelButtons[17].interactable = true;
            LevelButtons[17].transform.FindChild("LockImage").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("LevelTwoUnlock").Equals("T"))
        {
            LevelButtons[18].interactable = true;
            LevelButtons[18].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelEightUnlock").Equals("T"))
        {
            LevelButtons[19].interactable = true;
            LevelButtons[19].transform.FindChild("LockImage").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("LevelTenUnlock").Equals("T"))
        {
            LevelButtons[20].interactable = true;
            LevelButtons[20].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelTwentyUnlock").Equals("T"))
        {
            LevelButtons[21].interactable = true;
            LevelButtons[21].transform.FindChild("LockImage").gameObject.SetActive(false);
        }
        
        if (PlayerPrefs.GetString("LevelTwentyTwoUnlock").Equals("T"))
        {
            LevelButtons[22].interactable = true;
            LevelButtons[22].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelThirtTwoUnlock").Equals("T"))
        {
            LevelButtons[23].interactable = true;
            LevelButtons[23].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelFiveUnlock").Equals("T"))
        {
            Enviromentsbuttons[3].interactable = true;
            LevelButtons[24].interactable = true;
            LevelButtons[24].transform.FindChild("LockImage").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("LevelElevenUnlock").Equals("T"))
        {
            LevelButtons[25].interactable = true;
            LevelButtons[25].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelSeventeenUnlock").Equals("T"))
        {
            LevelButtons[26].interactable = true;
            LevelButtons[26].transform.FindChild("LockImage").gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("LevelTwentyThreeUnlock").Equals("T"))
        {
            LevelButtons[27].interactable = true;
            LevelButtons[27].transform.FindChild("LockImage").gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("LevelthirtyfourUnlock").Equals("T"))
        {

            LevelButtons[28].interactable = true;
            LevelButtons[28].transform.FindChild("LockImage").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides banners before showing the exit panel; the medium rectangle ad appears only while ads
    /// are not removed.
    /// </summary>
    public void Exit()
	{
        AdsManager.Instance.HideAllBanner();
		ExitPanel111.SetActive(true);
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            AdsManager.Instance.ShowMediumRectTopLeft();
        }
	}
	public void ExitYes()
	{
		// Application.Quit has no effect in the editor.
		Application.Quit();
	}
	public void ExitNo()
	{
        AdsManager.Instance.HideAllBanner();
        ExitPanel111.SetActive(false);
	}
	/// <summary>
	/// City through Water each open the levels panel and activate one Enviroments entry, 0 to 5;
	/// OnBackClick deactivates all of them again.
	/// </summary>
	public void City()
	{
		LevelsPanel.SetActive(true);
		EnviromentSelectionPanel.SetActive(false);
		Enviroments[0].SetActive(true);
	}
	public void Park()
	{
		LevelsPanel.SetActive(true);
		EnviromentSelectionPanel.SetActive(false);
		Enviroments[1].SetActive(true);
	}
	public void Jungle()
	{
		LevelsPanel.SetActive(true);
		EnviromentSelectionPanel.SetActive(false);
		Enviroments[2].SetActive(true);
	}
	public void Space()
	{
		LevelsPanel.SetActive(true);
		EnviromentSelectionPanel.SetActive(false);
		Enviroments[3].SetActive(true);
	}
	public void Mountains()
	{
		LevelsPanel.SetActive(true);
		EnviromentSelectionPanel.SetActive(false);
		Enviroments[4].SetActive(true);
	}
	public void Water()
	{
		LevelsPanel.SetActive(true);
		EnviromentSelectionPanel.SetActive(false);
		Enviroments[5].SetActive(true);
	}
	public void onClickEnviromentBack()
	{
		EnviromentSelectionPanel.SetActive(false);
		ModePanel.SetActive(true);
	}
    /// <summary>
    /// The level index a is saved as "Level" for the gameplay scene. The interstitial shows only if
    /// it is ready, while the medium rectangle shows whenever ads are not removed. The scene itself
    /// loads a second later in LoadInterstitial, which is started by name.
    /// </summary>
    public void LoadLevel(int a)
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            if (AdsManager.Instance.IsInterstitialReady())
            {
                AdsManager.Instance.ShowAdmobInterstitial();
            }
            AdsManager.Instance.ShowMediumRectTopRight();
        }
        LevelsPanel.SetActive(false);
        LoadingPanel.SetActive(true);
        PlayerPrefs.SetInt("Level", a);
        StartCoroutine("LoadInterstitial");
    }
    public void GameTesting()
    {
        
    }
    IEnumerator LoadInterstitial()
    {
        // The one-second wait keeps the loading panel and ads on screen before banners are hidden
        // and the scene changes.
        yield return new WaitForSeconds(1);
        AdsManager.Instance.HideAllBanner();
        // Loads by scene name, so "GamePlay" must be in the build's scene list.
        Application.LoadLevel("GamePlay");
        
        
    }
    /// <summary>
    /// m is stored as "Mode" for the gameplay scene to read.
    /// </summary>
    public void OnFreeModeOrChallengeMode(int m)
    {                
        PlayerPrefs.SetInt("Mode",m);
        ModePanel.SetActive(false);
        EnviromentSelectionPanel.SetActive(true);
    }
    
    public void waiting()
    {
        CarSelectionPanel.SetActive(true);
    }
    public void Selected()
    {
        Cars.SetActive(false);
        CarSelectionPanel.SetActive(false);
        ModePanel.SetActive(true);
    }
    
    /// <summary>
    /// Shows the car display, then opens the selection panel three seconds later through waiting.
    /// </summary>
    public void OnPlayClick() {
        AdsManager.Instance.HideAllBanner();
        MainMenuPanel.SetActive (false);
        Cars.SetActive(true);
        Invoke("waiting", 3);
    }
    /// <summary>
    /// Deactivates every environment so the next environment choice starts with only one active.
    /// </summary>
    public void OnBackClick() {
		for (int i = 0; i < Enviroments.Length; i++) {
			Enviroments[i].SetActive(false);
		}
        LevelsPanel.SetActive (false);
        EnviromentSelectionPanel.SetActive(true);
    }
    public void OnBackToHomeClick()
    {
        ModePanel.SetActive(false);
        MainMenuPanel.SetActive(true);
    }
    /// <summary>
    /// Runs every frame, so a purchase made while the menu is open takes effect without reloading.
    /// When "UNLOCKLEVELS" is 1 it overrides the per-key unlocks from Start and reapplies them each
    /// frame.
    /// </summary>
    void Update(){
        if (PlayerPrefs.GetInt("ADSUNLOCK") == 1)
        {
            AddButton.SetActive(false);
        }
        if (PlayerPrefs.GetInt("UNLOCKLEVELS") == 1)
        {
            for (int i = 0; i < LevelButtons.Length; i++)
            {
                LevelButtons[i].interactable = true;
                LevelButtons[i].transform.FindChild("LockImage").gameObject.SetActive(false);
            }
            for (int i = 0; i < Enviromentsbuttons.Length; i++)
            {
                Enviromentsbuttons[i].interactable = true;
            }
        }
        // Garage.BuyText is a static flag; while it stays true the coin label is re-read from
        // PlayerPrefs every frame.
        if (Garage.BuyText == true)
        {
            TotalCoins.text = PlayerPrefs.GetInt("Totalcoins").ToString();
        }
    }
	public void OnRateUsClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.amazing.roller.coaster");
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID_PLACEHOLDER&hl=en");
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://privacy.studio.example/");
    }
    public void OnYesBtnClick() {
        Application.Quit();
    }
    public void OnNoBtnClick() {
        ExitPanel.SetActive(false);
    } 

    /// <summary>
    /// Flips the music and saves 1 for muted or 2 for on, the same values Awake reads.
    /// </summary>
    public void musicOnff() {
        if (isSoundOn) {
            audio.SetFloat("Music", -80);
            sound.image.sprite = soundOff;
            isSoundOn = false;
            PlayerPrefs.SetInt("Sound",1);
        } else {
            audio.SetFloat("Music", 0);
            sound.image.sprite = soundOn;
            isSoundOn = true;
            PlayerPrefs.SetInt("Sound", 2); 
        }
    }
    /// <summary>
    /// Invoked by name from Awake.
    /// </summary>
    void addelay()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            AdsManager.Instance.ShowBannerTopCenter();
        }
    }

}
