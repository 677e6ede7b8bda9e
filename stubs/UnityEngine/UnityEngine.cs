// Stand-in for the Unity engine and its frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
}

public class GameObject : Object
{
    public GameObject parent;
    public bool activeSelf = true, kept;
    public List<Component> parts = new();

    public GameObject(string name, GameObject parent = null)
    {
        this.name = name;
        this.parent = parent;
        PlayerLoop.objects.Add(this);
    }

    public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);
    public bool Kept => kept || parent != null && parent.Kept;

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T part = new T { gameObject = this };
        parts.Add(part);
        PlayerLoop.Call(part, "Awake");
        return part;
    }

    public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
}

public class Component : Object { public GameObject gameObject; }

public class MonoBehaviour : Component
{
    public bool started;

    /// <summary>
    /// The delay is counted at 60 frames per second here, whereas Unity's Invoke waits on game
    /// time.
    /// </summary>
    public void Invoke(string methodName, float time) => PlayerLoop.routines.Add(Later(methodName, PlayerLoop.frame + time * 60));

    public void StartCoroutine(IEnumerator routine) => PlayerLoop.Step(routine);

    IEnumerator Later(string methodName, float frame)
    {
        while (PlayerLoop.frame < frame)
        {
            yield return null;
        }
        PlayerLoop.Call(this, methodName);
    }
}

public static class PlayerLoop
{
    public static List<GameObject> objects = new();
    public static List<IEnumerator> routines = new();
    public static List<Action> scenes;
    public static int frame, scene = -1;
    public static bool quit;
    public static KeyCode? key;

    public static void Reset()
    {
        objects.Clear();
        routines.Clear();
        PlayerPrefs.prefs.Clear();
        quit = false;
    }

    public static object Call(object target, string method)
    {
        try
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
        }
        catch (TargetInvocationException e)
        {
            Debug.Log(e.InnerException);
            return null;
        }
    }

    public static void Step(IEnumerator routine)
    {
        if (Call(routine, "MoveNext") is true)
        {
            routines.Add(routine);
        }
    }

    public static void Frame()
    {
        frame++;
        var resume = routines;
        routines = new();
        foreach (MonoBehaviour part in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.parts).OfType<MonoBehaviour>().ToList())
        {
            if (!part.started)
            {
                part.started = true;
                if (Call(part, "Start") is IEnumerator routine)
                {
                    Step(routine);
                }
            }
            Call(part, "Update");
        }
        resume.ForEach(Step);
        key = null;
        if (scene >= 0)
        {
            objects.RemoveAll(o => !o.Kept);
            scenes[scene]();
            scene = -1;
        }
    }
}

public enum KeyCode { Escape }

public static class Input { public static bool GetKeyDown(KeyCode key) => PlayerLoop.key == key; }

public static class Application
{
    public static void LoadLevel(int index) => PlayerLoop.scene = index;
    public static void LoadLevel(string name) => LoadLevel(PlayerLoop.scenes.FindIndex(s => s.Method.Name == name));
    public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

    public static void Quit()
    {
        Console.WriteLine("Quit");
        PlayerLoop.quit = true;
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    public static void LogWarning(object message) => Log(message);
    public static void LogError(object message) => Log(message);
}

public static class PlayerPrefs
{
    public static Dictionary<string, string> prefs = new();

    public static string GetString(string key) => prefs.GetValueOrDefault(key, "");
    public static void SetString(string key, string value) => prefs[key] = value;
}

/// <summary>
/// Gives the machine name here, whereas Unity gives a device-specific id.
/// </summary>
public static class SystemInfo { public static string deviceUniqueIdentifier => Environment.MachineName; }

public class WaitForEndOfFrame { }

public record struct Color(float r, float g, float b, float a)
{
    public static Color white => new(1, 1, 1, 1);
    public static Color grey => new(0.5f, 0.5f, 0.5f, 1);
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip;

    public void Play() => Console.WriteLine("Play " + clip.name);
}

public class Texture2D : Object
{
    byte[] data;

    public Texture2D(int width, int height) { }
    /// <summary>
    /// The bytes are kept as given and not decoded, whereas Unity decodes PNG or JPG data and
    /// returns whether that worked.
    /// </summary>
    public void LoadImage(byte[] bytes) => data = bytes;
    public byte[] GetRawTextureData() => data;
}

public class WWW
{
    public byte[] bytes;

    /// <summary>
    /// Downloads at once and blocks, whereas Unity's WWW loads in the background and yielding it
    /// waits until the download is done.
    /// </summary>
    public WWW(string url) => bytes = url.StartsWith("file:") ? File.ReadAllBytes(new Uri(url).LocalPath) : new HttpClient().GetByteArrayAsync(url).Result;

    public static string EscapeURL(string s) => Uri.EscapeDataString(s);
}
