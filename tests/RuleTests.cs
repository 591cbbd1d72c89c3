/*
 * Checks single game rules, several of them with parameters: which menu buttons a finished level
 * unlocks, stars by time taken, ad suppression, the derail speed and mode, lives, the time limit,
 * pause, water fog and effects, the slow-down text and the menu back buttons.
 */
using UnityEngine;
using Xunit;
using ZenFulcrum.Track;

public class RuleTests : GameTest
{
    /// <summary>
    /// Level 1 opens button 11 and no environment, while level 35 opens button 10 and environment
    /// 1; in each case the next button stays locked.
    /// </summary>
    [Theory]
    [InlineData(1, 11, -1)]
    [InlineData(35, 10, 1)]
    public void FinishingALevelUnlocksItsMenuButton(int level, int button, int enviroment)
    {
        Level(level, 2);
        Finish();
        Script<PlayUI>().OnHome();
        Program.Wait(0.1f);
        MainMenu menu = Script<MainMenu>();
        Assert.True(menu.LevelButtons[button].interactable);
        Assert.False(menu.LevelButtons[button].transform.FindChild("LockImage").gameObject.activeSelf);
        Assert.False(menu.LevelButtons[button + 1].interactable);
        for (int i = 0; i < menu.Enviromentsbuttons.Length; i++) Assert.Equal(i == enviroment, menu.Enviromentsbuttons[i].interactable);
    }

    /// <summary>
    /// Finishing after 0 seconds shows StarsPAnels[0], after 90 shows [1] and after 110 shows [2];
    /// no other star panel is active.
    /// </summary>
    [Theory]
    [InlineData(0, 0)]
    [InlineData(90, 1)]
    [InlineData(110, 2)]
    public void StarsFollowTheTimeLeft(int seconds, int stars)
    {
        Level(1, 2);
        Script<PlayUI>().OnStartBtnClick();
        Program.Wait(seconds);
        Finish();
        for (int i = 0; i < 3; i++) Assert.Equal(i == stars, Active("StarsPAnels[" + i + "]"));
    }

    [Fact]
    public void AdsUnlockKeepsEveryAdAway()
    {
        PlayerPrefs.SetInt("ADSUNLOCK", 1);
        Load("MainMenu");
        Program.Wait(1);
        MainMenu menu = Script<MainMenu>();
        menu.Exit();
        menu.LoadLevel(6);
        Program.Wait(1);
        Finish();
        Script<PlayUI>().OnRestart();
        Program.Wait(Program.Step);
        Program.Touch("Cart", "OnCollisionEnter", "Barrier");
        Assert.True(Active("LevelFailPanel"));
        // Every ad line printed on this path is a hide-all-banners line, with the menu, exit,
        // level, finish, restart and crash all visited.
        Assert.Equal(Count("Ad: "), Count("Ad: hide all banners"));
    }

    /// <summary>
    /// Only mode 2 with speed 11 derails; speed 10, or mode 1 at speed 11, keeps the carts on.
    /// </summary>
    [Theory]
    [InlineData(2, 11, true)]
    [InlineData(2, 10, false)]
    [InlineData(1, 11, false)]
    public void OnlyAFastTurnInChallengeModeDerails(int mode, int speed, bool derails)
    {
        Level(1, mode);
        Script<PlayUI>().SpeedSlider.value = speed;
        Enter("Turn");
        Program.Wait(2);
        Assert.Equal(derails, !Named("Cart").GetComponent<TrackCart>().enabled);
        Assert.Equal(derails, Active("LevelFailPanel"));
    }

    [Fact]
    public void LosingTheLastLifeFailsTheLevelWithOneAd()
    {
        Level(11, 2);
        Script<PlayUI>().SpeedSlider.value = 5;
        // Two hits on level 11 leave one life; the third fails the level, resets the slider to 0
        // and prints one medium rectangle ad.
        Enter("DumDum");
        Enter("AXE");
        Program.Wait(1);
        Assert.False(Active("LevelFailPanel"));
        Enter("Darwaza3");
        Program.Wait(1);
        Assert.True(Active("LevelFailPanel"));
        Assert.Equal(0, Script<PlayUI>().SpeedSlider.value);
        Assert.Equal(1, Count("Ad: medium rect top left"));
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevel()
    {
        // Level 19 is still running after 79 seconds and fails at 80.
        Level(19, 2);
        Script<PlayUI>().OnStartBtnClick();
        Program.Wait(79);
        Assert.False(Active("LevelFailPanel"));
        Program.Wait(1);
        Assert.True(Active("LevelFailPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Count("Ad: medium rect top left"));
    }

    [Fact]
    public void PauseStopsTheCountdown()
    {
        Level(1, 2);
        PlayUI ui = Script<PlayUI>();
        ui.OnStartBtnClick();
        Program.Wait(1);
        ui.OnPause();
        // Five paused seconds leave the clock at 149, and one more second after resuming brings
        // 148.
        Program.Wait(5);
        Assert.Equal("149", ui.TimeText.text);
        ui.OnResume();
        Program.Wait(1);
        Assert.Equal("148", ui.TimeText.text);
    }

    /// <summary>
    /// Levels 28 and 30 start in fog with the water skybox, but 29 does not.
    /// </summary>
    [Theory]
    [InlineData(28, true)]
    [InlineData(29, false)]
    [InlineData(30, true)]
    public void WaterLevelsStartInFog(int level, bool fog)
    {
        Level(level, 2);
        Assert.Equal(fog, RenderSettings.fog);
        Assert.Equal(fog, RenderSettings.skybox == Script<GamePlay>().skyboxforWater);
    }

    [Fact]
    public void WaterTriggerSwitchesTheEffectsAndBack()
    {
        Level(29, 2);
        Program.Wait(7);
        GamePlay gamePlay = Script<GamePlay>();
        Enter("Water");
        Assert.True(Named("BackCam").GetComponent<DirtyLensFlare>().enabled);
        Assert.False(Named("BackCam").GetComponent<SunEffec>().enabled);
        Assert.True(RenderSettings.fog && RenderSettings.skybox == gamePlay.skyboxforWater);
        // Leaving the water turns the sun effect back on, the lens flare off and the fog off, and
        // restores the normal skybox.
        Program.Touch("Cart", "OnTriggerExit", "Water");
        Assert.False(Named("BackCam").GetComponent<DirtyLensFlare>().enabled);
        Assert.True(Named("BackCam").GetComponent<SunEffec>().enabled);
        Assert.False(RenderSettings.fog);
        Assert.Same(gamePlay.Normal_Skybox, RenderSettings.skybox);
    }

    [Fact]
    public void SlowDownTextOnlyOnTheFirstLevel()
    {
        // Level 7 still switches to the end-point camera but shows no slow-down text.
        Level(7, 2);
        Enter("SlowDown");
        Assert.False(Active("SlowDownText"));
        Assert.True(Active("EndPointCam"));
        Assert.False(Active("Main Camera"));
    }

    [Fact]
    public void BackButtonsReturnOneStep()
    {
        Load("MainMenu");
        MainMenu menu = Script<MainMenu>();
        menu.OnFreeModeOrChallengeMode(1);
        menu.Water();
        // Back from the levels panel hides both it and the chosen environment.
        menu.OnBackClick();
        Assert.False(Active("LevelsPanel") || Active("Enviroments[5]"));
        Assert.True(Active("EnviromentSelectionPanel"));
        menu.onClickEnviromentBack();
        Assert.True(Active("ModePanel"));
        menu.OnBackToHomeClick();
        Assert.True(Active("MainMenuPanel"));
        Assert.False(Active("ModePanel"));
    }
}
