// Stand-in for the Unity engine: the members that the game's scripts call. It draws nothing.
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;

    static bool Gone(Object obj) => obj is null || obj.destroyed;
    public static bool operator ==(Object a, Object b) => Gone(a) && Gone(b) || ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    /// <summary>
    /// The object counts as null at once here. Unity destroys it only after the current frame's
    /// updates.
    /// </summary>
    public static void Destroy(Object obj) => obj.destroyed = true;

    public static T FindObjectOfType<T>() where T : Component =>
        SceneManager.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var from = original as GameObject;
        // The copy keeps the original's name, unlike Unity, which appends "(Clone)".
        var copy = new GameObject(from.name) { tag = from.tag };
        copy.transform.position = position;
        copy.components.AddRange(from.components.Select(c => c.CopyTo(copy)));
        return copy as T;
    }
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public Transform transform = new();
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        SceneManager.objects.Add(this);
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        return copy;
    }
}

public class MonoBehaviour : Component
{
    internal bool started;

    public static void print(object message) => Console.Error.WriteLine(message);

    internal void Call(string method, params object[] args) =>
        GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class Transform
{
    public Vector3 position;

    public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
}

public record struct Vector2(float x, float y);
public record struct Vector3(float x, float y, float z = 0);
public struct Quaternion { public static Quaternion identity; }

public class Renderer : Component { public Material material = new(); }
public class Material { public Vector2 mainTextureOffset; }
public class Collider : Component { public Vector2 size; public bool isTrigger; }
public class Collision { public GameObject gameObject; }

/// <summary>
/// deltaTime stays fixed at a sixtieth of a second, whereas Unity measures it afresh each frame.
/// </summary>
public static class Time { public static float deltaTime = 1 / 60f, time; }

public enum KeyCode { LeftArrow, RightArrow, Escape }

public static class Input
{
    internal static KeyCode[] down = { };

    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class PlayerPrefs
{
    static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
    static readonly Dictionary<string, float> prefs = File.Exists(file)
        ? File.ReadLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1]))
        : new Dictionary<string, float>();

    public static float GetFloat(string key) => prefs.GetValueOrDefault(key);
    public static void SetFloat(string key, float value) => prefs[key] = value;
    public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
}

public static class Application
{
    public static bool hasQuit;

    public static void Quit()
    {
        hasQuit = true;
        PlayerPrefs.Save();
    }

    public static void LoadLevel(string name) => SceneManager.LoadScene(name);
}

public static class Random
{
    /// <summary>
    /// The maximum is never returned here, whereas Unity's float Range can return it.
    /// </summary>
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
}

public static class Mathf
{
    public static int RoundToInt(float f) => (int)Math.Round(f);
}
