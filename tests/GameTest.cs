using System;
using System.IO;
using System.Linq;
using n_level_handeling;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;

// The engine and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes, steps frames and presses buttons as the example host does, with the
/// saved prefs and the game's static flags reset for each test.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        main_UI.isFromNext = false;
        main_UI.is_music = false;
        playUI.is_pause = false;
        level_handeling.is_time = false;
        level_handeling.is_complete = false;
        level_handeling.coin_counter = 0;
        gun_selection.gun_counter = 0;
        Time.timeScale = 1;
        Input.acceleration = Vector3.zero;
        Input.touches = new Touch[0];
        Input.axes.Clear();
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(0.02f);
    }

    protected static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);

    protected static GameObject Tagged(string tag) => Engine.objects.First(o => o.tag == tag && o.activeInHierarchy);

    protected static bool On(string name) => Obj(name).activeSelf;

    protected static string TextOf(string name) => Obj(name).GetComponent<Text>().text;

    protected static T Get<T>() where T : Component => Engine.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    protected static bool Enabled(string name) => Obj(name).GetComponent<Button>().interactable;

    protected static bool[] LevelButtons() => new[] { "level1", "level2", "level3" }.Select(Enabled).ToArray();

    protected static string Output(Action action)
    {
        var written = new StringWriter();
        var console = Console.Out;
        Console.SetOut(written);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return written.ToString();
    }

    /// <summary>
    /// The menu, then a run of that mode and level, started with OK.
    /// </summary>
    protected static player Ride(int mode, int level)
    {
        PlayerPrefs.SetInt("SelectMode", mode);
        PlayerPrefs.SetInt("SelectLevel", level);
        Load("main_menu");
        Load("game_play");
        Get<playUI>().press_ok();
        return Get<player>();
    }

    /// <summary>
    /// A keyboard character, dropped into a scene with the body and animator it needs, started.
    /// </summary>
    protected static GameObject Hero()
    {
        Load("level_end");
        var hero = new GameObject("hero");
        hero.AddComponent<Rigidbody>();
        hero.AddComponent<Animator>();
        hero.AddComponent<character_controller>();
        Engine.Frame(0.02f);
        return hero;
    }

    protected static void Contact(string message, string tag)
    {
        Engine.Contact(Obj("player"), message, Tagged(tag));
    }
}
