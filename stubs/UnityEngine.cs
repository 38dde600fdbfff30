// Stand-in for the Unity engine, not the real one: only the members that src/ and example/ call.
// The start hands in the scenes. A frame loads the scene asked for, if any, then runs Update and LateUpdate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    // Sees only objects active in the hierarchy.
    public static T FindObjectOfType<T>() => GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Console.WriteLine(message);
}

public class GameObject : Object
{
    // The loaded scene's objects, in the order they were made.
    public static List<GameObject> scene = new();
    public string name;
    public Transform transform;
    public List<Component> components = new();
    public bool activeSelf = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        scene.Add(this);
    }

    public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;
    List<Transform> children = new();
    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform parent)
    {
        this.parent = parent;
        parent.children.Add(this);
    }

    // Faces the target with up kept up: a turn about y, then about x.
    public void LookAt(Transform target)
    {
        Vector3 d = target.position - position;
        rotation = Quaternion.CreateFromYawPitchRoll(MathF.Atan2(d.X, d.Z), MathF.Atan2(-d.Y, MathF.Sqrt(d.X * d.X + d.Z * d.Z)), 0);
    }
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
}

public class AudioSource : Component
{
    public float volume = 1;
}

public static class Application
{
    // The scenes in build order, each with what builds its objects.
    public static (string name, Action build)[] levels;
    public static int loadedLevel;
    public static bool isQuitting;
    static string next;

    // Takes effect at the next frame; the last call wins.
    public static void LoadLevel(string name) => next = name;

    public static void LoadLevel(int index) => next = levels[index].name;

    public static void OpenURL(string url) => Console.WriteLine("Opened " + url);

    public static void Quit()
    {
        Console.WriteLine("Quit");
        isQuitting = true;
    }

    public static void Frame()
    {
        if (next != null)
        {
            loadedLevel = Array.FindIndex(levels, l => l.name == next);
            next = null;
            GameObject.scene.Clear();
            levels[loadedLevel].build();
            Call("Awake");
            Call("Start");
        }
        Call("Update");
        Call("LateUpdate");
    }

    static void Call(string method)
    {
        foreach (MonoBehaviour script in GameObject.scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()))
        {
            if (script.gameObject.activeInHierarchy)
            {
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
            }
        }
    }
}

// Kept in a file beside the program, a key=value a line, so they last from one run to the next.
public static class PlayerPrefs
{
    static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
    public static Dictionary<string, int> saved = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key, int defaultValue = 0) => saved.GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value)
    {
        saved[key] = value;
        File.WriteAllLines(file, saved.Select(p => p.Key + "=" + p.Value));
    }
}

public static class Time
{
    public static float timeScale = 1;
}

public static class QualitySettings
{
    static int level;

    public static void SetQualityLevel(int index) => level = index;

    public static int GetQualityLevel() => level;
}

public enum KeyCode { None, Escape }

public static class Input
{
    // The key held during this frame, and during the one before.
    public static KeyCode held, was;

    public static bool GetKeyDown(KeyCode key) => key == held && key != was;
}
