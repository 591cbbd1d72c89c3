/*
 * Sets up and runs one gameplay scene. On Awake it reads the saved Level number from PlayerPrefs,
 * switches on the matching environment, track layout and skybox, and sets the shared static
 * countdown. UI button handlers move between the start, play, pause and fail panels, toggle the
 * rain and snow effects, and set Time.timeScale. Two coroutines drive the HUD: Speed, started in
 * Awake, mirrors the speed slider, and TimeLeft, started only by the start button, counts down and
 * shows the fail panel and an interstitial ad at zero. The public static fields (time, count,
 * failcheck, StarsSounsplay and the other flags) keep their values across scene loads unless Awake
 * or Start resets them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class PlayUI : MonoBehaviour {

    /// <summary>
    /// Layouts switched on per level in Awake. Several levels reuse one layout with a different
    /// environment or time: for example L3 serves levels 8, 11, 16, 20 and 22.
    /// </summary>
    public GameObject L1, L2, L3, TCollider, L7, L8, L9,L10, Collider, Water, Station1, Station2;
    public GameObject CityEnvironment, JungleEnvironment, TutorialPanel,StartPanel,LevelFailPanel, PausePanel, PlayPanel, ParkEnvironment, Birds, SpaceEnvironment;

    /// <summary>
    /// Awake indexes these by fixed numbers for levels 26 to 30, so LevelSetup needs at least five
    /// entries and LEvelObjects at least four.
    /// </summary>
    public GameObject[] LEvelObjects, LevelSetup;
    /// <summary>
    /// Levels 31, 32, 34 and 35 use indices 0, 1, 3 and 4, so at least five entries are needed.
    /// </summary>
    public GameObject[] SantaLevels;
    /// <summary>
    /// Every entry is switched on together for the space levels 5, 11, 17, 23 and 34.
    /// </summary>
    public GameObject[] Stunts;

    public Material TreeMat, TreeMat2, SnowSky, CitySky, RainSky, SunnySky, SpaceSky, WaterSkybox;

    public Texture SnowTree;
    public Terrain trn;
    public Texture2D[] SnowTexture;

    /// <summary>
    /// Seconds left in the level. Awake sets it, TimeLeft decrements it and TimeText shows it.
    /// Because it is static, a level number with no branch in Awake keeps whatever value it already
    /// held.
    /// </summary>
    public static int time;
    public Text TimeText, SpeedText,Coin;
    /// <summary>
    /// Both start false, so the first OnRainClick or OnSnowClick call turns its effect on.
    /// </summary>
    private bool IsRaining, IsSnow;

    public Button RainBtn;
    public Button SnowBtn;
    public Sprite RainOn;
    public Sprite RainOff;
    public Sprite SnowOn;
    public Sprite SnowOff;
    public Slider SpeedSlider;

    public GameObject AnimatedHand, TutorialCollider;

    bool AdOnce = true;

    public static bool IsSplashShow, IsNextLevelButtonClick;


    public static bool StarsSounsplay;

    /// <summary>
    /// Coin total shown by Update, reset to zero on every Awake.
    /// </summary>
    public static int count;
	void Awake () {

        AdsManager.Instance.HideAllBanner();
      
        // Time.timeScale is global and outlives scene loads, so a scene reloaded from the pause or
        // fail screen would otherwise start at 0.
        Time.timeScale = 1;
        count = 0;

        StarsSounsplay = false;

        // Re-arms the timeout failure so TimeLeft shows the fail panel when time reaches zero.
        failcheck = true;

        // This is a separate if, so the chain below is still evaluated for level 1. None of its
        // cases match 1, so only this branch applies. OnSnowClick turns snow on here because
        // IsSnow starts false.
        if (PlayerPrefs.GetInt("Level") == 1)//First LEvel
        {
            CityEnvironment.SetActive(true);
            L1.SetActive(true);
            TutorialCollider.SetActive(true);
            time = 150;
            OnSnowClick();
            RenderSettings.skybox = CitySky;
        }
        // Only the first matching case of this chain runs, and each one picks the environment,
        // layout, timer and optionally snow and skybox. For example, level 13 enables the city,
        // L7, 110 seconds, snow and the city sky.
        if (PlayerPrefs.GetInt("Level") == 31)//Santa LEvel 1
        {
            CityEnvironment.SetActive(true);
            SantaLevels[0].SetActive(true);
            TutorialCollider.SetActive(true);
            time = 150;
            OnSnowClick();
            RenderSettings.skybox = CitySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            ParkEnvironment.SetActive(true);
            L2.SetActive(true);
            time = 150;
        }
        else if (PlayerPrefs.GetInt("Level") == 32)//Santa LEvel 2
        {
            ParkEnvironment.SetActive(true);
            SantaLevels[1].SetActive(true);
            time = 150;
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            ParkEnvironment.SetActive(true);
            L1.SetActive(true);
            time = 130;
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {
            ////For Stunt
            for (int j = 0; j < Stunts.Length; j++)
            {
                Stunts[j].SetActive(true);
            }
            L1.SetActive(true);
            // SetSpaceEnvironment hides the weather buttons, and no space level calls OnSnowClick.
            SetSpaceEnvironment();
            time = 130;
        }
        else if (PlayerPrefs.GetInt("Level") == 34)//Santa LEvel 4 
        {
            for (int j = 0; j < Stunts.Length; j++)
            {
                Stunts[j].SetActive(true);
            }
            SantaLevels[3].SetActive(true);
            SetSpaceEnvironment();
            time = 130;
        }
        else if (PlayerPrefs.GetInt("Level") == 6)
        {
            L9.SetActive(true);
            JungleEnvironment.SetActive(true);
            time = 130;
            OnSnowClick();
            RenderSettings.skybox = SunnySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 35)//Santa LEvel 5
        {
            SantaLevels[4].SetActive(true);
            JungleEnvironment.SetActive(true);
            time = 130;
            OnSnowClick();
            RenderSettings.skybox = SunnySky;
        }

        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            CityEnvironment.SetActive(true);
            L2.SetActive(true);
            time = 130;
            OnSnowClick();
            RenderSettings.skybox = CitySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            ParkEnvironment.SetActive(true);
            L3.SetActive(true);
            time = 130;
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {
            ParkEnvironment.SetActive(true);
            L2.SetActive(true);
            time = 110;
        }
        else if (PlayerPrefs.GetInt("Level") == 11)
        {
            for (int j = 0; j < Stunts.Length; j++)
            {
                Stunts[j].SetActive(true);
            }
            L3.SetActive(true);
            SetSpaceEnvironment();
            time = 110;
        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            L9.SetActive(true);
            JungleEnvironment.SetActive(true);
            time = 110;
            OnSnowClick();
            RenderSettings.skybox = SunnySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            CityEnvironment.SetActive(true);
            L7.SetActive(true);
            time = 110;
            OnSnowClick();
            RenderSettings.skybox =CitySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            ParkEnvironment.SetActive(true);
            L8.SetActive(true);
            time = 90;
        }
        else if (PlayerPrefs.GetInt("Level") == 16)
        {
            ParkEnvironment.SetActive(true);
            L3.SetActive(true);
            time = 90;
        }
        else if (PlayerPrefs.GetInt("Level") == 17)
        {
            for (int j = 0; j < Stunts.Length; j++)
            {
                Stunts[j].SetActive(true);
            }
            L7.SetActive(true);
            SetSpaceEnvironment();
            time = 90;
        }
        else if (PlayerPrefs.GetInt("Level") == 18)
        {
            L9.SetActive(true);
            JungleEnvironment.SetActive(true);
            time = 110;
            OnSnowClick();
            RenderSettings.skybox = SunnySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 19)
        {
            CityEnvironment.SetActive(true);
            L8.SetActive(true);
            time = 80;
            OnSnowClick();
            RenderSettings.skybox = CitySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 20)
        {
            ParkEnvironment.SetActive(true);
            L3.SetActive(true);
            time = 80;
        }
        else if (PlayerPrefs.GetInt("Level") == 22)
        {
            ParkEnvironment.SetActive(true);
            L3.SetActive(true);
            time = 80;
        }
        else if (PlayerPrefs.GetInt("Level") == 23)
        {
            for (int j = 0; j < Stunts.Length; j++)
            {
                Stunts[j].SetActive(true);
            }
            L2.SetActive(true);
            SetSpaceEnvironment();
            time = 80;
        }
        else if (PlayerPrefs.GetInt("Level") == 24)
        {
            L10.SetActive(true);
            JungleEnvironment.SetActive(true);
            RenderSettings.skybox = SunnySky;
            time = 100;
        }
        else if (PlayerPrefs.GetInt("Level") == 25)
        {
           L10.SetActive(true);
            JungleEnvironment.SetActive(true);
            time = 100;
            OnSnowClick();
            RenderSettings.skybox = SunnySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 26)
        {
            // Levels 26 to 30 use the indexed setups instead of the L objects. Levels 26 and 30
            // share LEvelObjects[2] but use different LevelSetup entries.
            LevelSetup[2].SetActive(true);
            LEvelObjects[2].SetActive(true);
            time = 100;
            Collider.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level") == 30)
        {
            LevelSetup[4].SetActive(true);
            LEvelObjects[2].SetActive(true);
            time = 100;
            Collider.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level") == 27)
        {
            LevelSetup[1].SetActive(true);
            LEvelObjects[1].SetActive(true);
            time = 100;
            Collider.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level") == 28)
        {
            LevelSetup[3].SetActive(true);
            LEvelObjects[3].SetActive(true);
            time = 100;
        }
        else if (PlayerPrefs.GetInt("Level") == 29)
        {
            LevelSetup[0].SetActive(true);
            LEvelObjects[0].SetActive(true);
            time = 150;
            Water.SetActive(true);
            RenderSettings.skybox = WaterSkybox;
        }
        else if (PlayerPrefs.GetInt("Level") > 25)
        {
            Station1.SetActive(false);
            Station2.SetActive(false);
            Birds.SetActive(false);
        }
        // Speed runs for the whole scene, while the countdown starts separately in
        // OnStartBtnClick.
        StartCoroutine("Speed");
	}
    void Start()
    {
        nextbuttonadd = true;
        AdOnce = true;
        
        // GameObject.Find returns only active objects, so TurnColliders must be active at load.
        // This means the Mode 2 branch only re-activates something that is already on.
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            GameObject.Find("TurnColliders").SetActive(false);
            TCollider.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            GameObject.Find("TurnColliders").SetActive(true);
        }
    }
    /// <summary>
    /// Resumes time after the tutorial panel but does not start the countdown.
    /// </summary>
    public void OnPlay()
    {
        TutorialPanel.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the readout freezes while paused. A 0.01 s wait is
    /// shorter than a frame, so in practice the text refreshes once per frame. A slider value of 20
    /// shows as 60.
    /// </summary>
    IEnumerator Speed()
    {

        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            SpeedText.text = string.Format("{0}", SpeedSlider.value * 3);
        }
    }

    void ChangeMat() {
        
        // Builds one splat prototype per SnowTexture entry and replaces all of the terrain's
        // texture layers with them. It then switches to the snow sky.
        SplatPrototype[] newSplats = new SplatPrototype[SnowTexture.Length];
        for (int i = 0; i < SnowTexture.Length; i++)
        {
            newSplats[i] = new SplatPrototype();
            newSplats[i].texture = SnowTexture[i];
        }
        trn.terrainData.splatPrototypes = newSplats;
        RenderSettings.skybox = SnowSky;
    }
    void SetSpaceEnvironment()
    {
        SpaceEnvironment.SetActive(true);
        Birds.SetActive(false);
        RenderSettings.skybox = SpaceSky;
        RainBtn.gameObject.SetActive(false);
        SnowBtn.gameObject.SetActive(false);
        // Find needs Pillers to be active, so this works only on the first call in a scene. The
        // ambient intensity of 0.5 is half of Unity's default of 1.
        GameObject.Find("Pillers").SetActive(false);
        RenderSettings.ambientIntensity = 0.5f;               
       
    }
    /// <summary>
    /// Ticks once per scaled second, so pausing stops the countdown. At zero with failcheck set,
    /// the game freezes, and this loop then stalls because its wait never elapses at timeScale 0.
    /// If failcheck was cleared, time keeps counting below zero and the zero test does not fire
    /// again.
    /// </summary>
    IEnumerator TimeLeft()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            time--;
            TimeText.text = string.Format("{0}", time);
            if (time == 0)
            {
                if (failcheck)
                {                    

                    Time.timeScale = 0;
                    //ADS Loading
                    if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
                    {
                        AdsManager.Instance.ShowMediumRectTopLeft();
                        if (Heyzap.HZInterstitialAd.IsAvailable())
                        {
                            Heyzap.HZInterstitialAd.Show();
                        }
                        else if (UnityEngine.Advertisements.Advertisement.IsReady())
                        {
                            UnityEngine.Advertisements.Advertisement.Show();
                        }
                        else if (AdsManager.Instance.IsInterstitialReady())
                        {
                            AdsManager.Instance.ShowAdmobInterstitial();
                        }
                    }
                    LevelFailPanel.SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Reset to true in Awake. TimeLeft shows the fail panel only while it is true.
    /// </summary>
    static public bool failcheck = true;
    /// <summary>
    /// Start sets it to true and the next-level button sets it to false. Being static, it stays
    /// false after the scene change until some Start sets it again.
    /// </summary>
    static public bool nextbuttonadd = true;

    void Update()
    {

        // A new Invoke is scheduled every frame while the flag is set, and the flag clears only
        // when the first call runs a second later. Several calls can therefore queue, and each one
        // re-enables the same StarSound object.
        if (StarsSounsplay)
        {
            Invoke("StarSoundsPlay", 1f);
        }

        Coin.text = "Coin: " + count;
    }
    void StarSoundsPlay() {
        
        // Transform.FindChild looks only at direct children but also finds inactive ones, so
        // StarSound can start disabled as long as it sits directly under Canvas.
        GameObject.Find("Canvas").transform.FindChild("StarSound").gameObject.SetActive(true);
        StarsSounsplay = false;
    }
    public void OnPause()
    {
        PlayPanel.SetActive(false);
        PausePanel.SetActive(true);
        Time.timeScale = 0;
    }
    public void OnResume()
    {
        AdsManager.Instance.HideAllBanner();
        PausePanel.SetActive(false);
        PlayPanel.SetActive(true);
        Time.timeScale = 1;
    }
    public void OnRestart()
    {
        AdsManager.Instance.HideAllBanner();
        Time.timeScale = 1;       
        // Reloading GamePlay runs Awake again, which reapplies the level stored in PlayerPrefs.
        Application.LoadLevel("GamePlay");
    }
    public void OnHome()
    {
        AdsManager.Instance.HideAllBanner();
        // Static, so it is still set when the MainMenu scene's code runs.
        IsSplashShow = true;
        AdsManager.Instance.HideAllBanner();
        Application.LoadLevel("MainMenu");
    }
    public void OnRainClick()
    {
        
        if (!IsRaining)
        {
            RainBtn.image.sprite = RainOn;
            // Cart must be active for GameObject.Find. Its Rain child is switched together with
            // IsRaining and the button sprite so the three stay in step.
            GameObject.Find("Cart").transform.FindChild("Rain").gameObject.SetActive(true);
            IsRaining = true;
        }
        else
        {
            GameObject.Find("Cart").transform.FindChild("Rain").gameObject.SetActive(false);
            IsRaining = false;
            RainBtn.image.sprite = RainOff;
        }
    }
    public void OnSnowClick()
    {
        
        if (!IsSnow)
        {
            // Called from Awake on snowy levels, so the Cart object has to exist and be active
            // before this scene's Awake runs.
            GameObject.Find("Cart").transform.FindChild("Snow").gameObject.SetActive(true);

            IsSnow = true;
            SnowBtn.image.sprite = SnowOn;
        }
        else
        {
            GameObject.Find("Cart").transform.FindChild("Snow").gameObject.SetActive(false);
            IsSnow = false;
           
            SnowBtn.image.sprite = SnowOff;
        }
    }


    public void OnNextLevelBtnClick()
    {
        AdsManager.Instance.HideAllBanner();
        IsNextLevelButtonClick = true;
        Application.LoadLevel("MainMenu");
        nextbuttonadd = false;
    }

    public void OnLevelCompleteReplay()
    {
        // Unlike OnRestart, this leaves Time.timeScale and the banners as they are.
        Application.LoadLevel("GamePlay");
    }

    void RevertTheSkybox() {
        // The first matching condition wins, so levels 6 and 11, which appear in both lists, get
        // CitySky. Every other level gets SunnySky, since both later branches assign it.
        if (PlayerPrefs.GetInt("Level") == 1 || PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 11 || PlayerPrefs.GetInt("Level") == 16)
        {
            RenderSettings.skybox = CitySky;
        }
        else if (PlayerPrefs.GetInt("Level") == 2 || PlayerPrefs.GetInt("Level") == 3 || PlayerPrefs.GetInt("Level") == 6 || PlayerPrefs.GetInt("Level") == 7 || PlayerPrefs.GetInt("Level") == 10 || PlayerPrefs.GetInt("Level") == 11 || PlayerPrefs.GetInt("Level") == 14 || PlayerPrefs.GetInt("Level") == 15)
        {
            RenderSettings.skybox = SunnySky;
        }
        else
        {
            RenderSettings.skybox = SunnySky;
        }
    }

    public void OnStartBtnClick() {
        StartPanel.SetActive(false);
        PlayPanel.SetActive(true);
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            AnimatedHand.SetActive(true);
        }
        // The countdown begins here rather than in Awake, so time spent on the start panel is not
        // counted. On level 1 the AnimatedHand is shown as well.
        StartCoroutine("TimeLeft");
    }
}
