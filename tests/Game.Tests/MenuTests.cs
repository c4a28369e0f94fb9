/*
 * Drives the menu scene as a player would. MenuScene builds the scene and runs frames, taps and
 * Escape, and Click sends a button's message to the scene object, whose manager handles it. Each
 * test then checks Messenger's current state, which screens are alive or active, the Android calls
 * recorded and what PlayerPrefs wrote. Fresh resets neither Time.time nor Messenger's back stack,
 * so the waits count frames from the present moment.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
    MainScenceManger menu;
    /// <summary>
    /// The field reads one of the shared sources, and Fresh stops them all, so isPlaying shows
    /// whether this scene started the music.
    /// </summary>
    AudioSource music = AudioController.sources[(int)AUDIO_NAME.Music_Menu];

    // back from a race: Start opens the screen of GameManager.mainState
    void Open(int mainState)
    {
        // Clearing the first-launch flag skips the title, so Start goes straight to the screen
        // chosen by mainState.
        GameManager.isFirstEnterGame = false;
        GameManager.mainState = mainState;
        menu = MenuScene.Load();
        // Wait(0.1) runs one frame (t = 0.05 < 0.1), and that first Tick calls Start.
        MenuScene.Wait(MenuScene.FRAME);
    }

    void Click(string message, object value = null)
    {
        // SendMessage finds the named method on each behaviour of the scene object by reflection
        // and passes value when the method takes one parameter.
        menu.gameObject.SendMessage(message, value);
    }

    void AssertState(ScenceState state)
    {
        Assert.Equal(state, Messenger.GetCurrentState());
    }

    [Fact]
    public void FirstLaunchShowsTheTitleAndATapStartsTheTutorialRace()
    {
        PlayerPrefs.SetInt(GameData.PLAYER_COINS, 300);
        menu = MenuScene.Load();
        // This is checked right after Load and before any frame, so Awake has already read the
        // coins saved before launch.
        Assert.Equal(300, GameData.playerConis); // the saved settings are read at launch
        // 0.8 s is eight frames, still inside the one-second splash from the WaitTime answer, so
        // no state has been entered and Loading is still shown.
        MenuScene.Wait(0.8f);
        AssertState(ScenceState.NULL_STATE);
        Assert.True(menu.Loading.active);
        // Five more frames pass the splash: the title state begins, Loading hides, the music
        // starts and the device is told to stop its splash view.
        MenuScene.Wait(0.5f);
        AssertState(ScenceState.SHOW_BOAT_STATE);
        Assert.False(menu.Loading.active);
        Assert.True(music.isPlaying);
        Assert.False(GameManager.isFirstEnterGame);
        Assert.Contains("StopWaitView()", AndroidJavaObject.calls);

        MenuScene.Tap(); // before 1.8 s
        // The early tap and the next 1.7 s of frames load nothing; only the tap after them starts
        // the tutorial race through the Loading level.
        MenuScene.Wait(1.7f);
        Assert.Null(Application.loadedLevel);
        MenuScene.Tap();
        Assert.Equal("Loading", Application.loadedLevel);
        Assert.Equal(GameMode.GAMEMODE.TUTORIAL, GameMode.gameMode);
    }

    [Fact]
    public void AfterTheTutorialATapOnTheTitleOpensTheMainMenu()
    {
        // Marking the first-launch tutorial as seen makes a tap on the title open the menu instead
        // of starting a race.
        GameData.SaveShowTutorials((int)ShowTutorials.ENTER_GAME, 1);
        menu = MenuScene.Load();
        MenuScene.Wait(3.5f);
        MenuScene.Tap();
        MenuScene.Wait(0.5f);
        AssertState(ScenceState.SHOW_BOAT_STATE); // the camera moves
        MenuScene.Wait(0.6f);
        AssertState(ScenceState.MAIN_STATE);
        Assert.True(menu.UIMainBtn.active && menu.UIBottomBtn.active);
        Assert.Null(Application.loadedLevel);
    }

    [Fact]
    public void CareerWalksToBoatSelectAndBackWithBackOrEscape()
    {
        GameData.SaveLevelGrade(0, 0, 0);
        GameData.SaveLevelGrade(3, 11, 2);
        Open(0);
        // The walk runs twice, backing out first with the back button and then with Escape, to
        // show both pop the same states.
        foreach (bool escape in new[] { false, true })
        {
            Click("UICareerBtnOnClick");
            MenuScene.Wait(0.5f);
            AssertState(ScenceState.MAIN_STATE); // the buttons fly out first
            MenuScene.Wait(0.3f);
            AssertState(ScenceState.SELECT_EVENT_STATE);
            Assert.Equal(GameMode.GAMEMODE.CAREER, GameMode.gameMode);
            // SimplifyShowNum pads the text on the right to eight places, hence the trailing
            // spaces.
            Assert.Equal("4k      ", menu.UIShowAllCpNumShow.shown);
            Assert.Same(menu.UISelectEventFlagTexture1, menu.UISelectEventFlag.guiTexture.texture);
            Click("EventItemSrollViewOnClick");
            AssertState(ScenceState.SELECT_SERIES_STATE);
            Assert.Same(menu.UISelectEventFlagTexture2, menu.UISelectEventFlag.guiTexture.texture);
            Assert.Null(GameObject.Find("UISelectEventLevelRoot(Clone)"));
            Click("SeriesItemSrollViewOnClick", 3);
            AssertState(ScenceState.SELECT_MOTOR_BOATSTATE);
            Assert.Equal(3, GameManager.currentLevel);
            Assert.True(menu.UILastBk.active);
            Assert.True(escape || menu.UISelectBoat == null); // made a frame later
            MenuScene.Wait(MenuScene.FRAME);
            // An Object tests true only while it is alive, so this checks the boat screen exists
            // and has not been destroyed.
            Assert.True(menu.UISelectBoat);

            // Each step back pops one state, from series to event to main.
            foreach (ScenceState state in new[] { ScenceState.SELECT_SERIES_STATE, ScenceState.SELECT_EVENT_STATE, ScenceState.MAIN_STATE })
            {
                if (escape)
                {
                    MenuScene.Back();
                }
                else
                {
                    Click("UIBackButtonOnClick");
                }
                AssertState(state);
            }
        }
        // While a popup is up, menu buttons are ignored, so a second later the state is still
        // MAIN_STATE.
        UIPopUp.isPop = true;
        Click("UICareerBtnOnClick");
        MenuScene.Wait(1.0f);
        AssertState(ScenceState.MAIN_STATE);
    }

    [Fact]
    public void QuickRaceAndOnlineComeBackFromBoatSelect()
    {
        Open(0);
        Click("UIQuickRaceBtnOnClick");
        MenuScene.Wait(0.8f);
        AssertState(ScenceState.QUICK_RACE_STATE);
        Assert.True(menu.UIQuickRace);
        Assert.Equal(GameMode.GAMEMODE.QUICKRACE, GameMode.gameMode);
        Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE); // the quick race screen's race
        // Escape from boat select returns to the quick race screen pushed before it. The back
        // button then returns to the menu and destroys that screen.
        MenuScene.Back();
        AssertState(ScenceState.QUICK_RACE_STATE);
        Click("UIBackButtonOnClick");
        AssertState(ScenceState.MAIN_STATE);
        Assert.False(menu.UIQuickRace);

        Click("UIOnlineModeBtnOnClick");
        MenuScene.Wait(0.8f);
        AssertState(ScenceState.ONLINE_STATE);
        Assert.True(menu.UIOnline);
        Assert.Equal(GameMode.GAMEMODE.ONLINE, GameMode.gameMode);
        // Here the back button leaves boat select and Escape leaves the online screen, the reverse
        // of the quick race order.
        Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
        Click("UIBackButtonOnClick");
        AssertState(ScenceState.ONLINE_STATE);
        MenuScene.Back();
        AssertState(ScenceState.MAIN_STATE);

        AndroidJavaObject.answers["Init"] = false; // not signed in
        Click("UIOnlineModeBtnOnClick");
        MenuScene.Wait(0.8f);
        // Without sign-in, the online button leaves the menu where it is.
        AssertState(ScenceState.MAIN_STATE);
    }

    [Fact]
    public void OptionsAndHelpGoBackToWhereTheyWereOpenedAndAreMadeAgain()
    {
        Open(0);
        Click("UISettingBtnOnClick");
        MenuScene.Wait(0.8f);
        AssertState(ScenceState.OPTIONS_STATE);
        // The first options object is kept so the test can show it is destroyed on leaving and
        // replaced on the next click.
        GameObject options = menu.UIOptions;
        Assert.True(options && menu.UIBack.active);
        Click("UIBackButtonOnClick");
        AssertState(ScenceState.MAIN_STATE);
        Assert.False(options || menu.UIBack.active);
        Click("UISettingBtnOnClick");
        MenuScene.Wait(0.8f);
        Assert.True(menu.UIOptions);
        MenuScene.Back();
        AssertState(ScenceState.MAIN_STATE);

        Click("UICareerBtnOnClick");
        MenuScene.Wait(0.8f);
        Click("UIHelpBtnOnClick");
        MenuScene.Wait(MenuScene.FRAME);
        AssertState(ScenceState.PICHELP_STATE);
        Assert.NotNull(GameObject.Find("UIPicHelp(Clone)"));
        // Help returns to the event screen it was opened from, and its clone leaves the scene, so
        // Find no longer sees it.
        MenuScene.Back();
        AssertState(ScenceState.SELECT_EVENT_STATE);
        Assert.Null(GameObject.Find("UIPicHelp(Clone)"));
        Click("UIHelpBtnOnClick");
        MenuScene.Wait(MenuScene.FRAME);
        Click("UIBackButtonOnClick");
        AssertState(ScenceState.SELECT_EVENT_STATE);
    }

    [Fact]
    public void BuyCoinsAndItsTipsCloseBackToWhereTheyWereOpened()
    {
        // mainState 4 opens boat select, as the theory below also checks.
        Open(4);
        Messenger.EnterState(ScenceState.BUY_COINS_TIPS);
        Assert.True(MySingleTouchPointButton.isDialogState && menu.UIDialogBuyCoins);
        Messenger.EnterState(ScenceState.BUY_COINS_STATE); // the dialog's buy button
        Assert.False(MySingleTouchPointButton.isDialogState || menu.UIDialogBuyCoins);
        Assert.True(menu.UIBuyCoins);
        // Back pops to the tips state and not to boat select; one more pop, as the dialog closes,
        // reaches boat select.
        Click("UIBackButtonOnClick");
        AssertState(ScenceState.BUY_COINS_TIPS);
        Assert.False(menu.UIBuyCoins);
        Messenger.EnterPreState(); // the dialog closes
        AssertState(ScenceState.SELECT_MOTOR_BOATSTATE);
        Messenger.EnterState(ScenceState.BUY_COINS_STATE);
        MenuScene.Back();
        AssertState(ScenceState.SELECT_MOTOR_BOATSTATE);
    }

    [Fact]
    public void RateAndMoreGamesReachTheActivityAndEscapeSavesAndQuits()
    {
        Open(0);
        // Clearing the calls made at launch leaves only the two that the buttons make.
        AndroidJavaObject.calls.Clear();
        Click("UIRateBtnOnClick");
        Click("UIMoreGameBtnOnClick");
        Assert.Equal(new[] { "DirectToMarket()", "DirectToMoreGame()" }, AndroidJavaObject.calls);

        // The file is deleted first, so a line found in it afterwards was written after this
        // point.
        File.Delete(PlayerPrefs.FILE);
        GameData.SaveTopicUnlok(2);
        // Escape on the main screen quits, ends billing and writes PlayerPrefs to the file.
        MenuScene.Back();
        Assert.True(Application.quitted);
        Assert.Contains("DestoryBilling()", AndroidJavaObject.calls);
        Assert.Contains("topic_unlock_1=2", File.ReadAllLines(PlayerPrefs.FILE));
    }

    /// <summary>
    /// Each saved mainState must reopen its own screen after a race, with Loading hidden and the
    /// menu music playing.
    /// </summary>
    [Theory]
    [InlineData(0, ScenceState.MAIN_STATE)]
    [InlineData(1, ScenceState.LAST_SHOW_STATE)]
    [InlineData(2, ScenceState.QUICK_RACE_STATE)]
    [InlineData(3, ScenceState.ONLINE_STATE)]
    [InlineData(4, ScenceState.SELECT_MOTOR_BOATSTATE)]
    [InlineData(5, ScenceState.SELECT_EVENT_STATE)]
    [InlineData(6, ScenceState.SELECT_SERIES_STATE)]
    public void BackFromARaceOpensTheSavedScreen(int mainState, ScenceState state)
    {
        Open(mainState);
        AssertState(state);
        Assert.False(menu.Loading.active);
        Assert.True(music.isPlaying);
    }
}
