/*
 * Every input line is echoed and acted on, and then one frame runs whatever the line held, so even
 * an unknown line moves play time on by 0.1 seconds. After each frame, a requested scene ends the
 * run, since the host has only the level scene. Otherwise the screen state is printed again.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The start: stores "level" (and "sound") as the Level Selection and options scenes would, loads the level scene,
// then turns each typed line into the player's button or trigger call and one frame.
if (args.Length == 0)
{
    Console.WriteLine("usage: dotnet run --project example -- LEVEL [SOUND]");
    return;
}
// int.Parse throws on a non-numeric argument, so the run stops before any scene loads.
PlayerPrefs.SetInt("level", int.Parse(args[0]));
if (args.Length > 1)
{
    PlayerPrefs.SetFloat("sound", float.Parse(args[1], CultureInfo.InvariantCulture));
}
LevelScene.Load();
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    Console.WriteLine("> " + line);
    // For "wait 1", Wait runs Math.Round(1 / 0.1) = 10 frames and the frame below adds one more,
    // so 1.1 seconds pass at time scale 1.
    if (words.Length == 2 && words[0] == "wait")
    {
        LevelScene.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
    }
    else if (line.Trim() == "stop")
    {
        LevelScene.Get("Player").GetComponent<BasicBehaviour>().enabled = false; // As the tutorial's trigger does
    }
    else if (typeof(GameManager).GetMethod(line.Trim(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) is MethodInfo button)
    {
        button.Invoke(LevelScene.Get("GameManager").GetComponent<GameManager>(), null); // As its button or trigger does
    }
    else
    {
        Console.WriteLine("unknown line");
    }
    string scene = LevelScene.Frame();
    if (scene != null)
    {
        Console.WriteLine("scene asked for: " + scene + " (not in this project)");
        return;
    }
    Show();
}

// What the screen shows
static void Show()
{
    GameObject player = LevelScene.Get("Player"), arrow = LevelScene.Get("Arrow"), panel = LevelScene.Get("ObjectivePanel");
    AudioSource modelSound = player.GetComponent<AudioSource>();
    Console.WriteLine("time scale " + Time.timeScale + " | active: " + string.Join(", ",
        GameObject.all.FindAll(o => o.activeInHierarchy && o.name != "Spawn" && o.name != "Goal").ConvertAll(o => o.name)));
    if (panel.activeSelf)
    {
        // GetChild(0) is ObjectiveText only because LevelScene parents it first under the panel.
        Console.WriteLine("objective: " + panel.transform.GetChild(0).GetComponent<Text>().text);
    }
    Console.WriteLine("player at " + player.transform.position + (player.GetComponent<BasicBehaviour>().enabled ? ", can move" : ", can't move")
        + (player.GetComponent<Animator>().GetBool("isDance") ? ", dancing" : "")
        + (arrow.activeSelf ? " | arrow points at " + arrow.transform.lookTarget?.gameObject.name : ""));
    Console.WriteLine("sound " + modelSound.volume + (modelSound.isPlaying ? ", model sound playing" : "") + " | UnlockLevel " + PlayerPrefs.GetInt("UnlockLevel"));
}
