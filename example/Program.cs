using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: loads a scene, then turns each line of standard input into the button click,
/// key press or call that the engine would deliver, runs a frame and prints what changed.
/// </summary>
public static class Program
{
    static Dictionary<GameObject, (bool active, string value, Vector3 position)> seen = new Dictionary<GameObject, (bool, string, Vector3)>();

    public static void Main(string[] args)
    {
        Scenes.Register();
        Host.unloading = PrintChanges;
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Loading");
        Host.Frame();
        PrintChanges();
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Host.Safe(() => Command(line));
            PrintChanges();
        }
    }

    /// <summary>
    /// "wait seconds" runs frames for that much game time; a key's name presses it for the next
    /// frame; anything else calls that public method on the first active component that has one.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait")
        {
            for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Host.step); i > 1; i--)
            {
                Host.Frame();
            }
        }
        else if (Enum.TryParse(words[0], out KeyCode key))
        {
            Host.Press(key);
        }
        else if (!Call(words[0], words.Skip(1).FirstOrDefault()))
        {
            Console.WriteLine("no active object has " + words[0]);
        }
        Host.Frame();
    }

    static bool Call(string name, string argument)
    {
        foreach (Component component in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            MethodInfo method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.DeclaringType.Namespace == null);
            if (method != null)
            {
                Host.Safe(() => method.Invoke(component, method.GetParameters().Select(p => Argument(p.ParameterType, argument)).ToArray()));
                return true;
            }
        }
        return false;
    }

    static object Argument(Type type, string word)
    {
        if (type == typeof(int))
        {
            return int.Parse(word);
        }
        return type == typeof(GameObject) ? GameObject.Find(word) : word;
    }

    static void PrintChanges()
    {
        var now = new Dictionary<GameObject, (bool active, string value, Vector3 position)>();
        foreach (GameObject shown in Host.objects)
        {
            bool known = seen.TryGetValue(shown, out var was);
            var state = (active: shown.activeSelf, value: Value(shown), position: shown.transform.position);
            if (known ? state.active != was.active : shown.activeInHierarchy)
            {
                Console.WriteLine((state.active ? "+" : "-") + shown.name);
            }
            if (state.value != was.value && shown.activeInHierarchy)
            {
                Console.WriteLine(shown.name + " = " + state.value);
            }
            if (known && shown.activeInHierarchy && !state.position.Equals(was.position))
            {
                Console.WriteLine(shown.name + " at " + state.position);
            }
            now[shown] = state;
        }
        seen = now;
    }

    // What a Text or an Image shows; a disabled one shows "(off)".
    static string Value(GameObject shown)
    {
        Text text = shown.GetComponent<Text>();
        Image image = shown.GetComponent<Image>();
        if (text)
        {
            return text.enabled ? text.text : "(off)";
        }
        return image ? (image.enabled ? image.fillAmount.ToString(CultureInfo.InvariantCulture) : "(off)") : null;
    }
}
