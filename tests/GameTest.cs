/*
 * Gives every game test a fresh start and a small driver: the constructor resets the engine and
 * registers the scenes, and the helpers load scenes, step whole frames, find objects by name and
 * tap named UI targets.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh: empty prefs, the example's scenes, its taps.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        // Fixes number formatting so text checks such as "12.50k" read the same on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        Scenes.Register();
    }

    protected static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        // Stepping one frame after loading lets the new scene's objects run before the test reads
        // them.
        Wait(1);
    }

    protected static void Wait(int frames)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame();
    }

    /// <summary>The game scene with the lesson closed.</summary>
    protected static PlayerController Fly()
    {
        Load(2);
        Tap("Lesson.CloseLesson");
        return Get<PlayerController>("Player");
    }

    protected static GameObject Obj(string name) => Program.Find(name);
    protected static T Get<T>(string name) => Program.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static bool Shown(string name) => Obj(name).activeInHierarchy;
    protected static void Tap(string target, string arg = null) => Program.Tap(target, arg);
}
