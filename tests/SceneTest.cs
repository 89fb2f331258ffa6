using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene that example/ builds, from PlayerPrefs that hold only the given values, and
/// keeps what the run prints.
/// </summary>
public abstract class SceneTest
{
    readonly StringWriter output = new StringWriter();

    protected string Printed
    {
        get { return output.ToString(); }
    }

    protected int Times(string text)
    {
        return output.ToString().Split(text).Length - 1;
    }

    protected void Load(string scene, params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        Reload(scene);
    }

    protected void Reload(string scene)
    {
        Host.quit = false;
        output.GetStringBuilder().Clear();
        Console.SetOut(output);
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Host.Frame();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
