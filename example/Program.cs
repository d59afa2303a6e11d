// The example host: it does Unity's part for the game. It loads the splash scene, then reads the
// player's input one line at a time from standard input: frames to wait, button presses, tilt,
// swipes, keys, axes, contacts, objects to add, and `show`.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene("splash");
Engine.Frame(0);
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (w.Length > 0 && !Run(w))
        {
            Console.WriteLine("cannot read: " + line);
        }
    }
    catch (FormatException)
    {
        Console.WriteLine("cannot read: " + line);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}

static bool Run(string[] w)
{
    var active = Engine.objects.Where(o => o.activeInHierarchy).ToList();
    string[] contacts = { "trigger", "OnTriggerEnter", "untrigger", "OnTriggerExit", "collide", "OnCollisionEnter", "uncollide", "OnCollisionExit" };
    int contact = Array.IndexOf(contacts, w[0]);
    if (w[0] == "wait" && w.Length == 2)
    {
        Host.Wait(float.Parse(w[1]));
    }
    else if (w[0] == "tilt" && w.Length == 2)
    {
        Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0);
    }
    else if (w[0] == "swipe" && w.Length == 2)
    {
        Host.Swipe(float.Parse(w[1]));
    }
    else if (w[0] == "key" && (w.Length == 2 || w.Length == 3))
    {
        Host.Key(w[1], w.Length == 3 ? float.Parse(w[2]) : 0.02f);
    }
    else if (w[0] == "axis" && w.Length == 3)
    {
        Input.axes[w[1]] = float.Parse(w[2]);
    }
    else if (contact >= 0 && contact % 2 == 0 && w.Length == 2)
    {
        var other = active.FirstOrDefault(o => o.tag == w[1]) ?? new GameObject(w[1]) { tag = w[1] };
        foreach (var receiver in active.Where(o => o != other))
        {
            Engine.Contact(receiver, contacts[contact + 1], other);
        }
        // Contacts come in the physics step of a frame.
        Engine.Frame(0.02f);
    }
    else if (w[0] == "add" && w.Length > 2)
    {
        var obj = new GameObject(w[1]);
        foreach (string name in w.Skip(2))
        {
            obj.AddComponent(typeof(player).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name)
                ?? throw new ArgumentException("no component " + name));
        }
    }
    else if (w[0] == "show" && w.Length == 1)
    {
        Show(active);
    }
    else
    {
        return Press(active, w);
    }
    return true;
}

// A button press: the public method of that name on a script of the scene, with its whole number.
static bool Press(List<GameObject> active, string[] w)
{
    object[] args = w.Skip(1).Select(a => (object)int.Parse(a)).ToArray();
    foreach (var script in active.SelectMany(o => o.Components.OfType<MonoBehaviour>()))
    {
        var method = script.GetType().GetMethod(w[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (method != null && method.GetParameters().Length == args.Length)
        {
            method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }
    return false;
}

static void Show(List<GameObject> active)
{
    Console.WriteLine("scene " + Engine.scene);
    Console.WriteLine("prefs " + string.Join(" ", PlayerPrefs.all.Select(p => p.Key + "=" + p.Value)));
    foreach (var obj in active)
    {
        var held = new List<string>();
        if (obj.transform.position.magnitude > 0.001f)
        {
            held.Add("at " + obj.transform.position);
        }
        foreach (var component in obj.Components)
        {
            held.AddRange(component switch
            {
                Text t => new[] { "text \"" + t.text + "\"" },
                Button b => new[] { b.interactable ? "button on" : "button off" },
                Animator a => a.flags.Where(f => f.Value).Select(f => f.Key),
                Renderer r => new[] { "materials " + string.Join(",", r.materials.Select(m => m.name)) },
                AudioSource s => new[] { "volume " + s.volume },
                Canvas c => new[] { c.enabled ? "canvas on" : "canvas off" },
                _ => new string[0],
            });
        }
        Console.WriteLine("  " + obj.name + (held.Count > 0 ? ": " + string.Join(", ", held) : ""));
    }
}

/// <summary>
/// The host's input over frames of 0.02 s, which the tests use too.
/// </summary>
public static class Host
{
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02); i++)
        {
            Engine.Frame(0.02f);
        }
    }

    /// <summary>
    /// A key that goes down and is held for the given seconds, one frame if none are given.
    /// </summary>
    public static void Key(string name, float seconds = 0.02f)
    {
        Input.keysDown.Add(name);
        Input.keysHeld.Add(name);
        Wait(seconds);
        Input.keysHeld.Remove(name);
    }

    /// <summary>
    /// A touch that begins, and a frame later ends dy pixels higher.
    /// </summary>
    public static void Swipe(float dy)
    {
        Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
        Engine.Frame(0.02f);
        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(0, dy) } };
        Engine.Frame(0.02f);
        Input.touches = new Touch[0];
    }
}
