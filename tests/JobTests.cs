/*
 * Drives whole player journeys through the menu and gameplay scenes and checks what they leave
 * behind: active panels, saved prefs, printed ad and link lines, time scale and object positions.
 * Each test starts from cleared prefs, loads a scene, calls the scripts' public handlers or
 * touches the cart with a tag, and moves time on with Program.Wait before asserting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZenFulcrum.Track;

public class JobTests : GameTest
{
    [Fact]
    public void OpeningTheMenuAppliesWhatWasSaved()
    {
        // Sound 1 is the muted state, so the menu applies it as a music level of -80 and the off
        // sprite.
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Totalcoins", 40);
        PlayerPrefs.SetString("LevelOneUnlock", "T");
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>();
        float music;
        Scenes.mixer.GetFloat("Music", out music);

        Assert.True(GameObject.Find("Canvas").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(-80, music);
        Assert.Same(menu.soundOff, menu.sound.image.sprite);
        Assert.Equal("40", menu.TotalCoins.text);
        // Saving LevelOneUnlock as "T" opens level button 10 and environment button 1, while
        // button 11 stays locked.
        Assert.True(menu.LevelButtons[10].interactable && menu.Enviromentsbuttons[1].interactable);
        Assert.False(menu.LevelButtons[10].transform.FindChild("LockImage").gameObject.activeSelf);
        Assert.False(menu.LevelButtons[11].interactable);
        // The top banner is not printed when the scene loads, but it is printed within the
        // following second.
        Assert.Equal(0, Count("Ad: banner top center"));
        Program.Wait(1);
        Assert.Equal(1, Count("Ad: banner top center"));
    }

    [Fact]
    public void PlayPathLoadsTheChosenLevel()
    {
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>();
        menu.OnPlayClick();
        Assert.False(Active("MainMenuPanel"));
        Assert.True(Active("Cars"));
        // The cars view comes first, and the car selection panel shows only after the 3 second
        // wait.
        Program.Wait(3);
        Assert.True(Active("CarSelectionPanel"));
        menu.Selected();
        Assert.True(Active("ModePanel"));
        // Mode 2 chosen here is what PlayerPrefs holds as Mode once the level loads.
        menu.OnFreeModeOrChallengeMode(2);
        Assert.True(Active("EnviromentSelectionPanel"));
        menu.Park();
        Assert.True(Active("LevelsPanel") && Active("Enviroments[1]"));
        // Level index 2 in the park ends in L2 with 150 seconds on the clock, after one medium
        // rectangle ad and a loading panel that has gone a second later.
        menu.LoadLevel(2);
        Assert.True(Active("LoadingPanel"));
        Assert.Equal(1, Count("Ad: medium rect top right"));
        Program.Wait(1);

        Assert.Equal(2, PlayerPrefs.GetInt("Mode"));
        Assert.True(Active("ParkEnvironment") && Active("L2"));
        Assert.Equal(150, PlayUI.time);
    }

    [Fact]
    public void SoundSwitchIsSavedAndAppliedOnTheNextMenu()
    {
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>();
        float music;
        // Each press flips the saved Sound value: 1 means muted at -80 with the off sprite, and 2
        // means music at 0 with the on sprite.
        menu.musicOnff();
        Scenes.mixer.GetFloat("Music", out music);
        Assert.Equal(-80, music);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Same(menu.soundOff, menu.sound.image.sprite);
        menu.musicOnff();
        Scenes.mixer.GetFloat("Music", out music);
        Assert.Equal(0, music);
        Assert.Equal(2, PlayerPrefs.GetInt("Sound"));
        Assert.Same(menu.soundOn, menu.sound.image.sprite);

        // Leaving it muted before reloading checks that the new menu shows the off sprite and that
        // its next press unmutes back to 2.
        menu.musicOnff();
        Load("MainMenu");
        menu = Script<MainMenu>();
        Assert.Same(menu.soundOff, menu.sound.image.sprite);
        menu.musicOnff();
        Assert.Equal(2, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void ExitAsksThenQuits()
    {
        // Counts Application.quitting events, because the stub's Quit only raises that event.
        int quits = 0;
        System.Action quit = () => quits++;
        Application.quitting += quit;
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>();
        menu.Exit();
        Assert.True(Active("ExitPanel111"));
        Assert.Equal(1, Count("Ad: medium rect top left"));
        menu.ExitNo();
        Assert.False(Active("ExitPanel111"));
        Assert.Equal(0, quits);
        // ExitYes and OnYesBtnClick each quit once, so two events are expected.
        menu.ExitYes();
        menu.OnYesBtnClick();
        // The event is static, so the handler is removed before it can count quits in later tests.
        Application.quitting -= quit;
        Assert.Equal(2, quits);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>();
        menu.OnRateUsClick();
        menu.MoreGames();
        menu.PrivacyPolicy();
        menu.ShabiiiiiiiiiiiiDon();
        menu.Faizannnnnnnnnnnnn();
        // Distinct lines are counted, so each of the five handlers must open a different https
        // address.
        Assert.Equal(5, output.ToString().Split('\n').Where(line => line.StartsWith("OpenURL https://")).Distinct().Count());
    }

    [Fact]
    public void CrossPromotionCyclesEveryThreeSeconds()
    {
        Load("MainMenu");
        Script<MainMenu>().GameLinkButtonOn();
        // Exactly one of the four buttons is active at a time; it moves on by one every 3 seconds
        // and wraps from 3 back to 0.
        foreach (int shown in new[] { 0, 1, 2, 3, 0 })
        {
            Assert.Equal(new[] { shown }, Enumerable.Range(0, 4).Where(i => Active("GamesLinksButtons[" + i + "]")));
            Program.Wait(3);
        }
    }

    [Fact]
    public void PurchaseFlagsAndCoinRefreshApplyEveryFrame()
    {
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>();
        // Prefs change after the scene has loaded, so the single extra step shows the menu rereads
        // them every frame.
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        PlayerPrefs.SetInt("UNLOCKLEVELS", 1);
        PlayerPrefs.SetInt("Totalcoins", 9);
        Garage.BuyText = true;
        Program.Wait(Program.Step);

        Assert.False(Active("AddButton"));
        Assert.All(menu.LevelButtons.Concat(menu.Enviromentsbuttons), button => Assert.True(button.interactable));
        Assert.All(menu.LevelButtons, button => Assert.False(button.transform.FindChild("LockImage").gameObject.activeSelf));
        Assert.Equal("9", menu.TotalCoins.text);
    }

    [Fact]
    public void SpaceLevelInFreeModeIsSetUp()
    {
        Level(5, 1);
        PlayUI ui = Script<PlayUI>();
        Assert.All(ui.Stunts, stunt => Assert.True(stunt.activeSelf));
        Assert.True(Active("SpaceEnvironment") && Active("L1"));
        foreach (string name in new[] { "Birds", "Pillers", "RainBtn", "SnowBtn", "TurnColliders", "TCollider" }) Assert.False(Active(name));
        Assert.Equal(0.5f, RenderSettings.ambientIntensity);
        Assert.Same(ui.SpaceSky, RenderSettings.skybox);
        Assert.Equal(130, PlayUI.time);
        // A slider value of 4 reads as "12" in the speed text one step later.
        ui.SpeedSlider.value = 4;
        Program.Wait(Program.Step);
        Assert.Equal("12", ui.SpeedText.text);
    }

    [Fact]
    public void IntroThenCountdown()
    {
        Level(1, 2);
        PlayUI ui = Script<PlayUI>();
        // Challenge mode starts with three lives.
        Assert.Equal(3, GamePlay.collosion_no);
        // The start panel stays hidden through 6.9 seconds of the intro and shows at 7, with the
        // back camera in place of the rotating one.
        Program.Wait(6.9f);
        Assert.False(Active("StartPanel"));
        Program.Wait(0.1f);
        Assert.True(Active("StartPanel") && Active("BackCam") && Active("PlayPanel"));
        Assert.False(Active("RotatingCam"));
        ui.OnStartBtnClick();
        Assert.False(Active("StartPanel"));
        Assert.True(Active("AnimatedHand"));
        // Two seconds after start, the clock has gone from 150 to 148.
        Program.Wait(2);
        Assert.Equal("148", ui.TimeText.text);
    }

    [Fact]
    public void ObstacleCostsALife()
    {
        Level(5, 2);
        // Hitting Spinner1 swaps it for Spinner and takes one of the three lives, shown as " Life:
        // 2" on a panel that closes within two seconds.
        Enter("Spinner1");
        Assert.False(Active("Spinner1"));
        Assert.True(Active("Spinner"));
        Assert.Equal(" Life: 2", Script<GamePlay>().collosiontext.text);
        Assert.True(Active("CollosionPAnel"));
        Program.Wait(2);
        Assert.False(Active("CollosionPAnel"));
        // A second hit leaves collosion_no at 1, so it counts the lives left rather than the hits.
        Enter("Container2Darwaza");
        Assert.False(Active("Container2"));
        Assert.Equal(1, GamePlay.collosion_no);
    }

    [Fact]
    public void RideTriggersOnTheFirstLevel()
    {
        Level(1, 2);
        // Waits out the 7 second intro before pressing start.
        Program.Wait(7);
        PlayUI ui = Script<PlayUI>();
        ui.OnStartBtnClick();
        // The coin particle shows for less than a second, and the coin text counts 1.
        Enter("Coin");
        Assert.True(Active("CoinParticle"));
        Program.Wait(1);
        Assert.False(Active("CoinParticle"));
        Assert.Equal("Coin: 1", ui.Coin.text);

        // Only the touched bird starts flying; Crow keeps its Flying off.
        Enter("Eagle");
        Assert.True(GameObject.Find("Eagle").GetComponent<Animator>().GetBool("Fly") && GameObject.Find("Eagle").GetComponent<Flying>().enabled);
        Assert.False(GameObject.Find("Crow").GetComponent<Flying>().enabled);

        // The speed-limit tutorial freezes time at timeScale 0 until OnPlay restores it to 1.
        Enter("SpeedLimit");
        Assert.True(Active("TutorialPanel"));
        Assert.Equal(0, Time.timeScale);
        ui.OnPlay();
        Assert.Equal(1, Time.timeScale);
        Enter("StopAnimatedHand");
        Assert.False(Active("AnimatedHand"));
        Enter("EndTutorial");
        Assert.True(Active("AnimatedHand") && Named("AnimatedHand").GetComponent<Animator>().GetBool("HandDown"));

        // On level 1, SlowDown shows its text, which has gone within four seconds, and swaps the
        // back camera for the end-point camera.
        Enter("SlowDown");
        Assert.True(Active("SlowDownText") && Active("EndPointCam"));
        Assert.False(Active("BackCam"));
        Program.Wait(4);
        Assert.False(Active("SlowDownText"));
    }

    [Fact]
    public void FastTurnDerailsTheCoaster()
    {
        Level(1, 2);
        // Speed 11 in challenge mode derails; RuleTests shows that 10 does not.
        Script<PlayUI>().SpeedSlider.value = 11;
        Enter("Turn");
        Assert.All(new[] { "Cart", "Cart2", "Cart3", "Cart4" }, cart => Assert.False(Named(cart).GetComponent<TrackCart>().enabled));
        Assert.Null(Named("Cart2").GetComponent<FixedJoint>());
        Assert.Null(Named("Cart3").GetComponent<FixedJoint>());
        // The fail panel waits until 2 seconds after the derail, then time stops.
        Assert.False(Active("LevelFailPanel"));
        Program.Wait(2);
        Assert.True(Active("LevelFailText") && Active("LevelFailPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void BarrierCrashEndsTheRide()
    {
        Level(1, 2);
        // A collision rather than a trigger: the crash plays the canvas sound, shows the fail
        // panel, freezes Cart4 fully, stops time and leaves no active Cart to find.
        Program.Touch("Cart", "OnCollisionEnter", "Barrier");
        Assert.True(GameObject.Find("Canvas").GetComponent<AudioSource>().isPlaying);
        Assert.True(Active("LevelFailPanel"));
        Assert.False(Active("Main Camera"));
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, Named("Cart4").GetComponent<Rigidbody>().constraints);
        Assert.Equal(0, Time.timeScale);
        Assert.Null(GameObject.Find("Cart"));
    }

    [Fact]
    public void StayingOnTheStopFinishesTheLevel()
    {
        // With 5 coins saved, picking up two coins leaves 7 saved after the finish.
        PlayerPrefs.SetInt("Totalcoins", 5);
        Level(1, 2);
        Enter("Coin");
        Enter("Coin");
        // 151 stay contacts are not enough; the 152nd completes the level.
        for (int i = 0; i < 151; i++) Program.Touch("Cart", "OnTriggerStay", "CoasterStop");
        Assert.False(Active("LevelCompletePanel"));
        Program.Touch("Cart", "OnTriggerStay", "CoasterStop");

        Assert.True(Active("LevelCompletePanel") && Active("StarsPAnels[0]"));
        Assert.Equal(RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation, Named("Cart").GetComponent<Rigidbody>().constraints);
        Assert.Equal(7, PlayerPrefs.GetInt("Totalcoins"));
        // Finishing level 1 stores "T" under LevelSevenUnlock.
        Assert.Equal("T", PlayerPrefs.GetString("LevelSevenUnlock"));
        // The star sound starts between 0.5 and 1.1 seconds after completion.
        Program.Wait(0.5f);
        Assert.False(Active("StarSound"));
        Program.Wait(0.6f);
        Assert.True(Active("StarSound"));
    }

    [Fact]
    public void PauseAndNavigation()
    {
        Level(1, 2);
        PlayUI ui = Script<PlayUI>();
        ui.OnPause();
        Assert.True(Active("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        ui.OnResume();
        Assert.False(Active("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        // Restart and replay each reload the scene, seen as a different PlayUI instance one step
        // later.
        ui.OnRestart();
        Program.Wait(Program.Step);
        Assert.NotSame(ui, Script<PlayUI>());
        ui = Script<PlayUI>();
        ui.OnLevelCompleteReplay();
        Program.Wait(Program.Step);
        Assert.NotSame(ui, Script<PlayUI>());
        Script<PlayUI>().OnHome();
        Program.Wait(Program.Step);
        Assert.True(Active("MainMenuPanel"));

        // Next level returns to the menu straight at the environment panel rather than the main
        // panel.
        Level(1, 2);
        Script<PlayUI>().OnNextLevelBtnClick();
        Program.Wait(Program.Step);
        Assert.True(Active("EnviromentSelectionPanel"));
        Assert.False(Active("MainMenuPanel"));
    }

    [Fact]
    public void WeatherButtonsToggle()
    {
        Level(2, 2);
        PlayUI ui = Script<PlayUI>();
        // Each press toggles the effect and its button sprite, and rain and snow switch
        // separately.
        ui.OnRainClick();
        Assert.True(Active("Rain"));
        Assert.Same(ui.RainOn, ui.RainBtn.image.sprite);
        ui.OnRainClick();
        Assert.False(Active("Rain"));
        Assert.Same(ui.RainOff, ui.RainBtn.image.sprite);
        ui.OnSnowClick();
        Assert.True(Active("Snow"));
        Assert.Same(ui.SnowOn, ui.SnowBtn.image.sprite);
    }

    [Fact]
    public void CameraButtonStepsThroughTheViews()
    {
        Level(1, 2);
        Program.Wait(7);
        GamePlay gamePlay = Script<GamePlay>();
        // Six presses make a full cycle: back camera above, main camera, its three animator views
        // in turn, back camera behind, then above again.
        gamePlay.ChangeCam();
        Assert.Equal(Named("AboveCamPos").transform.position, Named("BackCam").transform.position);
        gamePlay.ChangeCam();
        Assert.False(Active("BackCam"));
        Assert.True(Active("Main Camera"));
        foreach (string view in new[] { "MainCamFrontView", "MainCamFrontViewCart", "MainCamLeftView" })
        {
            gamePlay.ChangeCam();
            Assert.True(gamePlay.MainCam.GetComponent<Animator>().GetBool(view));
        }
        gamePlay.ChangeCam();
        Assert.True(Active("BackCam"));
        Assert.False(Active("Main Camera"));
        Assert.Equal(Named("BackCamPos").transform.position, Named("BackCam").transform.position);
        gamePlay.ChangeCam();
        Assert.Equal(Named("AboveCamPos").transform.position, Named("BackCam").transform.position);
    }

    [Fact]
    public void PassengersWalkToTheirCartAndSit()
    {
        Level(1, 2);
        Transform passenger = Named("Passenger4").transform;
        Vector3 start = passenger.position;
        // The passenger walks 1.5 units in one second.
        Program.Wait(1);
        Assert.Equal(1.5f, (start - passenger.position).magnitude, 3);
        // Cart3 is not this passenger's cart, so it keeps walking: the distance grows by another
        // 1.5 × Program.Step.
        Program.Touch("Passenger4", "OnTriggerEnter", "Cart3");
        Assert.Equal(1.5f + 1.5f * Program.Step, (start - passenger.position).magnitude, 3);
        Assert.False(passenger.GetComponent<Animator>().GetBool("ReachAtStop"));

        // Its own Cart4 seats it: the passenger is parented to that cart and snapped to
        // Coaster4Target.
        Program.Touch("Passenger4", "OnTriggerEnter", "Cart4");
        Assert.True(passenger.GetComponent<Animator>().GetBool("ReachAtStop"));
        Assert.Same(Named("Cart4").transform, passenger.parent);
        Assert.Equal(Named("Coaster4Target").transform.position, passenger.position);
    }

    [Fact]
    public void BalloonRises()
    {
        Level(1, 2);
        float start = Named("Balloon").transform.position.y;
        Program.Wait(1);
        Assert.True(Named("Balloon").transform.position.y > start);
        // After five seconds the upward speed no longer changes between one second and the next.
        Program.Wait(4);
        float speed = Named("Balloon").GetComponent<Rigidbody>().velocity.y;
        Program.Wait(1);
        Assert.Equal(speed, Named("Balloon").GetComponent<Rigidbody>().velocity.y);
    }
}
