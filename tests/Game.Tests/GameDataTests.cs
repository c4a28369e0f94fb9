/*
 * Checks GameData's saving and reading of each setting on a fresh install, through PlayerPrefs,
 * the GameManager fields it mirrors, the audio sources it starts and stops, and the screen
 * resolution. It also checks Messenger's order of exit and enter calls. Each test starts from the
 * Fresh constructor, which clears PlayerPrefs and calls GameData.init, so a value read before any
 * save is the default.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class GameDataTests : Fresh
{
    [Fact]
    public void CoinsAreSavedAtOnceAndKeptForTheGame()
    {
        Assert.Equal(0, GameData.ReadCoins());
        GameData.SaveConis(1500);
        Assert.Equal(1500, GameManager.playerCoins);
        Assert.Equal(1500, GameData.ReadCoins());
        // The test never calls PlayerPrefs.Save, so this line shows that SaveConis writes the file
        // itself, in PlayerPrefs' key=value form.
        Assert.Contains("player_conis=1500", File.ReadAllLines(PlayerPrefs.FILE));
    }

    [Fact]
    public void CareerKeepsUnlocksAndOnlyABetterGradeBesideItsNeighbours()
    {
        GameData.SaveTopicUnlok(2);
        GameData.SaveLevelUnlock(1, 5);
        Assert.Equal(2, GameData.ReadTopicUnlock());
        Assert.Equal(5, GameData.ReadLevelUnlock(1));
        Assert.Equal(0, GameData.ReadLevelUnlock(0));

        Assert.Equal(3, GameData.ReadLevelGetGrade(0, 3)); // no grade yet
        GameData.SaveLevelGrade(0, 3, 1);
        GameData.SaveLevelGrade(0, 3, 2); // worse: not kept
        Assert.Equal(1, GameData.ReadLevelGetGrade(0, 3));
        GameData.SaveLevelGrade(0, 3, 0);
        Assert.Equal(0, GameData.ReadLevelGetGrade(0, 3));
        // The grades of neighbouring levels 2 and 4 must stay at 3, so a save may change only the
        // bits of level 3.
        Assert.Equal(3, GameData.ReadLevelGetGrade(0, 2));
        Assert.Equal(3, GameData.ReadLevelGetGrade(0, 4));
        // Grades pack two bits a level, so level 3 sits at bits 6 and 7 (3 << 6 = 192). Grade 0
        // clears just those bits of topic 0's default, and topic 1 is untouched.
        Assert.Equal(GameData.LEVEL_GET_GRADE_DEFAULT & ~(3 << 6), GameData.ReadLevelGetGrade()[0]);
        Assert.Equal(GameData.LEVEL_GET_GRADE_DEFAULT, GameData.ReadLevelGetGrade()[1]);
    }

    [Fact]
    public void ControlsKeepASensitivityForEachTypeAndTheType()
    {
        Assert.Equal(128, GameData.ReadSenstive(0));
        GameData.SaveSenstive(200, 1);
        // The saved value of 0-255 is mirrored into GameManager as a fraction: 200 gives 200/255,
        // about 0.784.
        Assert.Equal(200 / 255.0f, GameManager.controlSensitive);
        // Each control type keeps its own value: type 0 still reads the default 128 after type 1
        // is saved.
        Assert.Equal(128, GameData.ReadSenstive(0));
        Assert.Equal(200, GameData.ReadSenstive(1));
        Assert.Equal(200 / 255.0f, GameManager.controlSensitive);

        GameData.SaveControlType(2);
        Assert.Equal(2, GameData.ReadControlType());
    }

    [Fact]
    public void SoundBelowFiveMutesAndStopsWhatPlays()
    {
        // These sources are shared by all tests; Fresh stops them, so isPlaying starts false here.
        AudioSource music = AudioController.sources[(int)AUDIO_NAME.Music_Menu];
        AudioSource engine = AudioController.sources[(int)AUDIO_NAME.MotorEngine];
        AudioSource splash = AudioController.sources[(int)AUDIO_NAME.MotorSplashWater];
        Assert.Equal(255, GameData.ReadMusic(0));
        AudioController.playSound(AUDIO_NAME.Music_Menu);
        Assert.True(music.isPlaying);

        // A value of 4 is below 5, so the music channel (index 0) is muted and the playing menu
        // music stops.
        GameData.SaveMusic(4, 0);
        Assert.False(GameData.isMusicing);
        Assert.False(music.isPlaying);
        GameData.SaveMusic(102, 0);
        Assert.True(music.isPlaying);
        // Unmuting restarts the music, and the value becomes the volume: 102/255 = 0.4.
        Assert.Equal(0.4f, music.volume);

        AudioController.playSound(AUDIO_NAME.MotorEngine);
        // Index 1 is the effects channel: muting it stops both the engine source and the water
        // splash source.
        GameData.SaveMusic(4, 1);
        Assert.False(GameData.isSounding);
        Assert.False(engine.isPlaying || splash.isPlaying);
        GameData.SaveMusic(200, 1);
        Assert.True(engine.isPlaying && splash.isPlaying);
        Assert.Equal(0.0f, engine.volume);
        // The two channels are stored apart: music keeps 102 while effects hold 200.
        Assert.Equal(102, GameData.ReadMusic(0));
        Assert.Equal(200, GameData.ReadMusic(1));

        // a muted music read at launch keeps the menu music off
        GameData.SaveMusic(4, 0);
        // The flag is forced true, so only init reading the saved 4 can turn it off again.
        GameData.isMusicing = true;
        GameData.init();
        Assert.False(GameData.isMusicing);
        Assert.True(GameData.isSounding);
        AudioController.playSound(AUDIO_NAME.Music_Menu);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void PictureQualityScalesTheResolutionAndIsClamped()
    {
        Assert.Equal(255, GameData.ReadQualitySet());
        Assert.Equal(800, Screen.width);
        // -20 clamps to 0, so the scale is 0.5 + 0.5 * 0 / 255 = 0.5, and the 800x480 set by Fresh
        // becomes 400x240.
        GameData.SaveQualitySet(-20);
        Assert.Equal(0, GameData.ReadQualitySet());
        Assert.Equal(400, Screen.width);
        Assert.Equal(240, Screen.height);
        // 300 clamps to 255, which gives a scale of 1 and brings the height back to 480.
        GameData.SaveQualitySet(300);
        Assert.Equal(255, GameData.ReadQualitySet());
        Assert.Equal(480, Screen.height);
    }

    [Fact]
    public void GarageKeepsTheMotorItsUpgradesPaintAndParts()
    {
        GameData.SaveSelectMotor(3);
        Assert.Equal(3, GameManager.currentSelectMotor);
        Assert.Equal(3, GameData.ReadSelectMotor());
        Assert.Equal(1, GameData.ReadOwnMotor());
        GameData.SaveOwnMotor(5);
        Assert.Equal(5, GameData.ReadOwnMotor());

        GameData.SaveMotorUpdateLevel(2, 1, 5);
        GameData.SaveMotorUpdateLevel(2, 2, 31);
        Assert.Equal(0, GameData.ReadMotorUpdateLevel(2, 0));
        Assert.Equal(5, GameData.ReadMotorUpdateLevel(2, 1));
        Assert.Equal(31, GameData.ReadMotorUpdateLevel(2, 2));
        // Each motor's upgrades pack into one int at five bits an upgrade: upgrade 1 starts at bit
        // 5 and upgrade 2 at bit 10, and 31 is the largest five-bit level.
        Assert.Equal(5 << 5 | 31 << 10, GameData.ReadMotorUpdateLevel()[2]);

        // The paint key is the prefix plus the motor index, so a value set straight into
        // PlayerPrefs must come back from both reads; the array holds eight motors.
        PlayerPrefs.SetInt(GameData.PLAYER_SELECT_MOTOR_PAINT + 4, 2);
        Assert.Equal(2, GameData.ReadSelectPaint(4));
        Assert.Equal(new[] { 0, 0, 0, 0, 2, 0, 0, 0 }, GameData.ReadSelectPaint());

        GameData.SaveSelectCustomze(1, 2, 9);
        Assert.Equal(9, GameData.ReadSelectCustomze(1, 2));
        Assert.Equal(0, GameData.ReadSelectCustomze()[1, 1]);
        Assert.Equal(9, GameData.ReadSelectCustomze()[1, 2]);
    }

    [Fact]
    public void FlagsAreKept()
    {
        GameData.SaveRate();
        Assert.True(GameData.ReadRate());
        Assert.Equal(0, GameData.ReadAddFree());
        GameData.SaveAddFree();
        Assert.Equal(1, GameData.ReadAddFree());
        Assert.False(GameData.ReadFpsTips());
        GameData.SaveFpsTips();
        Assert.True(GameData.ReadFpsTips());
        // Tutorials read true until saved; saving 1 for tutorial 0 turns off only that one.
        Assert.True(GameData.ReadShowTutorials(0));
        GameData.SaveShowTutorials(0, 1);
        Assert.False(GameData.ReadShowTutorials(0));
        Assert.True(GameData.ReadShowTutorials(1));
        GameData.SaveTempAddSkill(7);
        Assert.Equal(7, GameData.ReadTempAddSkill());
    }

    /// <summary>
    /// Logs each callback together with Messenger's current state at that moment, which shows when
    /// currentState changes relative to the two calls.
    /// </summary>
    class Recorder : EventState
    {
        public List<string> log = new List<string>();

        public override void EnterState(ScenceState state)
        {
            log.Add("enter " + state + " in " + Messenger.GetCurrentState());
        }

        public override void ExitState(ScenceState state)
        {
            log.Add("exit " + Messenger.GetCurrentState() + " for " + state);
        }
    }

    [Fact]
    public void MessengerExitsTheOldStateThenEntersTheNewAndGoesBack()
    {
        Recorder recorder = new Recorder();
        Messenger.AddListener(recorder);
        Messenger.EnterState(ScenceState.MAIN_STATE);
        Messenger.EnterState(ScenceState.OPTIONS_STATE);
        Messenger.EnterState(ScenceState.BUY_COINS_STATE);
        recorder.log.Clear();
        // The first pop exits BUY_COINS_STATE while it is still current, then enters OPTIONS_STATE
        // after it is set. The second pop goes on to MAIN_STATE. EnterPreState pushes nothing, so
        // the stack only shrinks.
        Messenger.EnterPreState();
        Messenger.EnterPreState();
        // Messenger is static and outlives this test, so removing the recorder keeps it out of
        // every later change; the SELECT_EVENT_STATE entry must not appear in the log.
        Messenger.RemoveListener(recorder);
        Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
        Assert.Equal(new[]
        {
            "exit BUY_COINS_STATE for OPTIONS_STATE", "enter OPTIONS_STATE in OPTIONS_STATE",
            "exit OPTIONS_STATE for MAIN_STATE", "enter MAIN_STATE in MAIN_STATE"
        }, recorder.log);
    }
}
