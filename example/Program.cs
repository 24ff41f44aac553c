// The engine host's part for this console: loads the splash, then runs frames and delivers taps
// from commands typed one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.UseFile(args.Length > 0 ? args[0] : "playerprefs.txt");
        // Registers the builders for build indexes 0, 1 and 2 with the engine before the first
        // load, which asks for index 0.
        Scenes.Register();
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Several spaces count as one; a blank line gives no words, so FirstOrDefault yields
            // null and the null case skips it.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words.FirstOrDefault())
            {
                case "wait":
                    for (int i = int.Parse(words[1]); i > 0; i--)
                        Engine.Frame();
                    break;
                case "tap":
                    Tap(words[1], words.ElementAtOrDefault(2));
                    break;
                case "drag":
                    // Invariant culture reads a dot as the decimal point whatever the machine's
                    // locale.
                    Drag(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show();
                    break;
                case null:
                    break;
                default:
                    Console.WriteLine("commands: wait N, tap OBJECT.METHOD [ARG], drag DX, show");
                    break;
            }
        }
    }

    /// <summary>
    /// Searches only the current scene's objects, earliest made first, so with duplicate names the
    /// earliest wins; null when none matches.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// What a button does: calls the public method of the named object or of a component on it.
    /// </summary>
    public static void Tap(string target, string arg = null)
    {
        // Menu.Open gives name Menu and method Open; with no dot, dot is -1, Math.Max keeps the
        // name empty and the whole target is the method.
        int dot = target.LastIndexOf('.');
        string name = target.Substring(0, Math.Max(dot, 0)), method = target.Substring(dot + 1);
        // Checked before the object lookup, so a paid handler is refused on any object, even one
        // that does not exist.
        if (Store.Refuses(method))
            return;
        GameObject obj = Find(name);
        if (obj == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        // The GameObject is tried before its components, in the order they were added; only the
        // first with a public method of fitting parameter count is called, and nothing after it is
        // tried, even if it throws.
        foreach (object o in new object[] { obj }.Concat(obj.GetComponents<Component>()))
        {
            MethodInfo m = o.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (m == null || m.GetParameters().Length != (arg == null ? 0 : 1))
                continue;
            try
            {
                // The typed word is converted to the parameter's type: tap Menu.SetActive false
                // passes the bool false to GameObject.SetActive.
                m.Invoke(o, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
            }
            catch (Exception e)
            {
                // Reflection wraps what the method throws, so its inner exception is printed; a
                // failed conversion has no inner one and prints its message.
                Console.WriteLine(e.InnerException?.ToString() ?? e.Message);
            }
            return;
        }
        Console.WriteLine("no method " + target);
    }

    /// <summary>The shop carousel's scroll: the content moved by dx during one frame of dragging.</summary>
    public static void Drag(float dx)
    {
        NewShop carousel = Find("Carousel")?.GetComponent<NewShop>();
        if (carousel == null)
        {
            Console.WriteLine("no carousel here");
            return;
        }
        // One frame runs between Scrolling(true) and Scrolling(false), with the content already
        // moved by dx.
        carousel.Scrolling(true);
        carousel.GetComponent<RectTransform>().anchoredPosition += new Vector2(dx, 0);
        Engine.Frame();
        carousel.Scrolling(false);
    }

    static void Show()
    {
        // Positions are world ones; the 0.## format prints 3.456 as 3.46 and 2.0 as 2.
        foreach (GameObject obj in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Vector3 at = obj.transform.position;
            Text text = obj.GetComponent<Text>();
            Console.WriteLine(FormattableString.Invariant($"{obj.name} {at.x:0.##} {at.y:0.##}") + (text == null ? "" : " \"" + text.text + "\""));
        }
    }
}
