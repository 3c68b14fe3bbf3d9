using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The level scene as the Unity scene holds it, built in code, and its frames: the engine's part of the example.
public static class LevelScene
{
    public const float FrameTime = 0.1f;

    // Loads the scene anew (old objects gone, PlayerPrefs and time scale kept) and runs Awake and Start
    public static void Load()
    {
        PlayerLoop.Unload();
        new GameObject("AdManager").AddComponent<AdManager>();
        GameObject[] levels = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            levels[i] = Make("Level" + (i + 1), false);
            Make("Spawn", true, levels[i]).transform.position = new Vector3(i + 1, 0, 0);
            Make("Goal", true, levels[i]).transform.position = new Vector3(0, 0, 10 * (i + 1));
        }
        GameObject player = Make("Player", true);
        player.AddComponent<BasicBehaviour>();
        player.AddComponent<Animator>();
        GameObject objectivePanel = Make("ObjectivePanel", false);
        Make("ObjectiveText", true, objectivePanel).AddComponent<Text>();
        GameObject camera = Make("Camera", true);
        GameManager manager = Make("GameManager", true).AddComponent<GameManager>();
        // Private fields are set as Unity's serializer does
        Wire(manager, ("levels", levels), ("player", player), ("target", Make("Target", false)), ("camera", camera),
            ("level1Panels", new[] { Make("Level1Panel1", true, levels[0]), Make("Level1Panel2", false, levels[0]) }),
            ("objectivePanel", objectivePanel), ("arrow", Make("Arrow", false)), ("bucket", Make("bucket", true)),
            ("leverButton", Make("LeverButton", false)), ("computer", Make("Computer", false)),
            ("fire", Make("Fire", true)), ("level6Models", Make("Level6Models", true)),
            ("crocodile", Make("Crocodile", true)), ("lion", Make("Lion", true)),
            ("bg", camera.AddComponent<AudioSource>()), ("modelSound", player.AddComponent<AudioSource>()));
        manager.pausePanel = Make("PausePanel", false);
        manager.levelFailPanel = Make("FailPanel", false);
        manager.levelSuccess = Make("SuccessPanel", false);
        // Goals that GameManager finds by name
        foreach (string goal in new[] { "level2model", "level3model", "lever", "levermodel", "Laptop", "level9model" })
        {
            Make(goal, true);
        }
        PlayerLoop.Step(FrameTime);
    }

    // One frame; a load of the level scene asked for loads it anew; returns another scene asked for
    public static string Frame()
    {
        PlayerLoop.Step(FrameTime);
        if (Application.levelRequested >= 0)
        {
            Load();
        }
        return UnityEngine.SceneManagement.SceneManager.sceneRequested;
    }

    // Lets that much play time pass in frames
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
        {
            Frame();
        }
    }

    // Any object of the scene, active or not
    public static GameObject Get(string name) => GameObject.all.Find(o => o.name == name);

    private static GameObject Make(string name, bool active, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.SetActive(active);
        made.transform.SetParent(parent?.transform);
        return made;
    }

    private static void Wire(GameManager manager, params (string field, object value)[] fields)
    {
        foreach ((string field, object value) in fields)
        {
            typeof(GameManager).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, value);
        }
    }
}
