/*
 * Drives GameManager through the example's level scene and checks what is shown, the time scale,
 * stored prefs, audio and the scenes it asks for. Play stores the level and sound and resets the
 * time scale before each load. Tests then call GameManager's button methods and let frames pass
 * through LevelScene. Objects are looked up by name after every load, because each load builds new
 * ones.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, as the engine stand-in's state is static; each test loads the level scene as the example does.
public class GameManagerTests
{
    private static GameObject Get(string name) => LevelScene.Get(name);

    private static bool Shows(string name) => Get(name).activeSelf;

    /// <summary>
    /// This looks the manager up again on every use, so after a reload it gives the new GameManager
    /// and not the unloaded one.
    /// </summary>
    private static GameManager Manager => Get("GameManager").GetComponent<GameManager>();

    /// <summary>
    /// The prefs are set before Load because Load runs Awake and Start. The time scale is reset
    /// because Load keeps it, and an earlier test may have left it at 0.
    /// </summary>
    private static void Play(int level)
    {
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.SetFloat("sound", 0.5f);
        Time.timeScale = 1;
        LevelScene.Load();
    }

    [Theory]
    [InlineData(1, "Use Joystick to move around.")]
    [InlineData(4, "Move to your friend to save him from fire.", "Arrow")]
    [InlineData(6, "Attach lever to switch to save friends.", "Arrow", "LeverButton")]
    [InlineData(8, "Take the computer to the UFO.", "Arrow", "Computer", "Target")]
    public void StartShowsTheLevelFrozenWithItsObjective(int level, string objective, params string[] shown)
    {
        Play(level);
        Transform levelPoints = Get("Level" + level).transform;
        Assert.True(Shows("Level" + level));
        // Spawn is the level's first child and Goal its second, in the order LevelScene makes
        // them, so level 4 expects the player at (4,0,0) and the target at (0,0,40).
        Assert.Equal(levelPoints.GetChild(0).position, Get("Player").transform.position);
        Assert.Equal(levelPoints.GetChild(1).position, Get("Target").transform.position);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("ObjectivePanel"));
        Assert.Equal(objective, Get("ObjectiveText").GetComponent<Text>().text);
        foreach (string name in new[] { "Arrow", "LeverButton", "Computer", "Target" })
        {
            // Each of the four optional objects must be active exactly when the case lists it in
            // shown.
            Assert.Equal(Array.IndexOf(shown, name) >= 0, Shows(name));
        }
        Assert.Equal(0.5f, Get("Camera").GetComponent<AudioSource>().volume);
        Assert.Equal(0.5f, Get("Player").GetComponent<AudioSource>().volume);
        // With no stored sound, both sources are expected at full volume after a fresh load.
        PlayerPrefs.DeleteKey("sound");
        LevelScene.Load();
        Assert.Equal(1, Get("Camera").GetComponent<AudioSource>().volume);
        Assert.Equal(1, Get("Player").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void StoredLevelOutsideOneToTenLoadsNoLevel()
    {
        Play(11);
        for (int level = 1; level <= 10; level++)
        {
            Assert.False(Shows("Level" + level));
        }
        // A level of 11 shows no level, and the time scale stays at the 1 that Play set.
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(2, "level2model")]
    [InlineData(8, "Target")]
    public void ArrowTurnsToTheLevelsGoal(int level, string goal)
    {
        Play(level);
        Assert.Same(Get(goal).transform, Get("Arrow").transform.lookTarget);
    }

    [Fact]
    public void Level1TutorialShowsTheSecondPanelOnceThenTheTarget()
    {
        Play(1);
        Manager.Ok();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shows("ObjectivePanel"));
        BasicBehaviour movement = Get("Player").GetComponent<BasicBehaviour>();
        // Disabling movement and running a frame is what the test expects to bring up the second
        // panel and freeze time.
        movement.enabled = false;
        LevelScene.Frame();
        Assert.True(Shows("Level1Panel2"));
        Assert.Equal(0, Time.timeScale);
        Manager.Ok();
        // Get searches only live objects, so null means the second panel was destroyed.
        Assert.Null(Get("Level1Panel2"));
        Assert.True(movement.enabled);
        Assert.True(Shows("Target"));
        movement.enabled = false;
        // The same steps no longer freeze time, so the second panel shows only once.
        LevelScene.Frame();
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DanceLeadsToLevelSuccessAfterSevenAndAHalfSecondsOfPlay()
    {
        PlayerPrefs.SetInt("UnlockLevel", 3);
        Play(2);
        Manager.Ok();
        Manager.Dance();
        GameObject player = Get("Player");
        Assert.False(Shows("Crocodile"));
        Assert.True(player.GetComponent<Animator>().GetBool("isDance"));
        Assert.False(player.GetComponent<BasicBehaviour>().enabled);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        // Wait(7) gives 70 frames. The 5 seconds of pause add no play time, and Wait(1) brings
        // play to 8 seconds, so success must land between 7 and 8 seconds of unpaused play.
        LevelScene.Wait(7);
        Manager.Pause();
        LevelScene.Wait(5);
        Assert.False(Shows("SuccessPanel"));
        Manager.Resume();
        LevelScene.Wait(1);
        Assert.True(Shows("SuccessPanel"));
        // Winning level 2 leaves a stored unlock of 3 unchanged.
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevel"));
        Assert.False(player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void DanceOnLevel6PlacesTheModelsAndHidesTheLeverButton()
    {
        Play(6);
        Manager.Dance();
        Assert.Equal(new Vector3(4, 0, 0), Get("Level6Models").transform.position);
        Assert.False(Shows("LeverButton"));
    }

    [Fact]
    public void PauseResumeAndLevelFailSetPanelsAndTime()
    {
        Play(3);
        Manager.Pause();
        Assert.True(Shows("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Manager.Resume();
        Assert.False(Shows("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Manager.LevelFail();
        Assert.True(Shows("FailPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RestartLoadsTheLevelAnewAndTheMenusAskForTheirScenes()
    {
        Play(3);
        Manager.Ok();
        Manager.Restart();
        // Null means no other scene was asked for, and the fresh objective panel shows that the
        // level scene was loaded again.
        Assert.Null(LevelScene.Frame());
        Assert.True(Shows("ObjectivePanel"));
        Assert.Equal(0, Time.timeScale);
        Manager.MainMenu();
        Assert.Equal("Main Menu", LevelScene.Frame());
        Play(3);
        Manager.NextLevel();
        Assert.Equal("Level Selection", LevelScene.Frame());
    }

    [Fact]
    public void AdsAreSetUpAtStartAndShownOnTheirButtons()
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Play(9);
        Manager.Pause();
        Manager.Resume();
        Manager.Dance();
        LevelScene.Wait(8);
        Console.SetOut(console);
        Assert.Equal(9, PlayerPrefs.GetInt("UnlockLevel"));
        Assert.Equal("[ad] Chartboost interstitial\n[ad] Unity ad\n[ad] AdMob interstitial\n", printed.ToString());
    }
}
