//A plain stand-in for the Unity engine: only what is called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    /// <summary>
    /// Only objects in the scene list are searched, so an unloaded new GameObject is never found,
    /// unlike Unity, which searches every active loaded object.
    /// </summary>
    public static T[] FindObjectsOfType<T>() where T : Object => Engine.scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    /// <summary>
    /// Rotation is ignored, and the components are shallow copies whose references are not remapped
    /// to the copy, unlike Unity.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        GameObject copy = new GameObject();
        copy.transform.position = position;
        foreach (Component component in (original as Component).gameObject.components)
        {
            Component clone = (Component)component.MemberwiseClone();
            clone.started = false;
            copy.Add(clone);
        }
        Engine.scene.Add(copy);
        return copy.GetComponent<T>();
    }
}

public class GameObject : Object
{
    internal List<Component> components = new List<Component>();
    public Transform transform = new Transform();
    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component, new() => Add(new T());

    internal T Add<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
}

public class Transform
{
    public Vector3 position;
}

public class Component : Object
{
    internal bool started;
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.routines.Add((this, routine));
        }
    }

    public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
}

public class Canvas : Component { }

public static class Engine
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal static List<(MonoBehaviour owner, IEnumerator routine)> routines = new();

    public static void Load(List<GameObject> objects)
    {
        scene = objects;
        routines.Clear();
        Application.hasQuit = false;
    }

    public static void Frame()
    {
        MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Call(script, "Start");
        }
        foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf))
        {
            Call(script, "Update");
        }
        routines.RemoveAll(r => !r.routine.MoveNext());
        Input.keyDown = KeyCode.None;
    }

    private static void Call(MonoBehaviour script, string method)
    {
        try
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
    }
}

public record struct Vector2(float x, float y)
{
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public static float Distance(Vector2 a, Vector2 b) => float.Hypot(b.x - a.x, b.y - a.y);
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) => Vector3.MoveTowards(current, target, maxDistanceDelta);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 d = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
        float f = maxDistanceDelta / MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        return f >= 1 ? target : new Vector3(current.x + d.x * f, current.y + d.y * f, current.z + d.z * f);
    }
}

public struct Quaternion
{
    public static Quaternion identity => new Quaternion();
}

public static class Mathf
{
    public static float Pow(float f, float p) => MathF.Pow(f, p);
    public static int RoundToInt(float f) => (int)MathF.Round(f);
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
}

public static class Time
{
    /// <summary>
    /// The step is fixed at 0.02, so 50 frames make one second, whereas Unity measures each frame.
    /// </summary>
    public static float deltaTime => 0.02f;
}

/// <summary>
/// A yielded WaitForSeconds resumes the coroutine on the next frame, unlike Unity, which waits the
/// given seconds.
/// </summary>
public class WaitForSeconds(float seconds) { }

public enum KeyCode { None, Escape }

public static class Input
{
    public static KeyCode keyDown;
    public static bool GetKeyDown(KeyCode key) => key == keyDown;
}

public static class Application
{
    public static string persistentDataPath = ".";
    public static bool hasQuit { get; internal set; }
    public static void Quit() => hasQuit = true;
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
    public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
}

public class SerializeField : Attribute { }

public class Header(string header) : Attribute { }
