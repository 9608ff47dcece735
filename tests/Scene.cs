using System;
using System.IO;
using System.Reflection;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and builds what its scene would hold.</summary>
public abstract class Scene
{
    protected Scene() => Host.Reset();

    /// <summary>A new object holding T, under parent, at position.</summary>
    protected static T Add<T>(GameObject parent = null, Vector3 position = default, bool active = true) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(active);
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = position;
        return typeof(T) == typeof(Transform) ? go.transform as T : go.AddComponent<T>();
    }

    /// <summary>An inactive object, as a prefab is here.</summary>
    protected static GameObject Prefab(string name = "prefab")
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>Gives each empty public object field a new object, and each empty string its field's name.</summary>
    protected static T Wire<T>(T component) where T : Component
    {
        foreach (FieldInfo f in component.GetType().GetFields())
        {
            object value = f.GetValue(component);
            if (f.FieldType == typeof(string) && (string)value == "") f.SetValue(component, f.Name);
            else if (f.FieldType == typeof(GameObject) && value == null) f.SetValue(component, new GameObject(f.Name));
            else if (typeof(Component).IsAssignableFrom(f.FieldType) && value == null)
            {
                MethodInfo add = typeof(Scene).GetMethod(nameof(Add), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(f.FieldType);
                f.SetValue(component, add.Invoke(null, new object[] { null, Vector3.zero, true }));
            }
        }
        return component;
    }

    protected static GameData Data() => Add<GameData>();

    /// <summary>What the action writes to the console.</summary>
    protected static string Output(Action action)
    {
        TextWriter before = Console.Out;
        var written = new StringWriter();
        Console.SetOut(written);
        try { action(); }
        finally { Console.SetOut(before); }
        return written.ToString();
    }

    protected static void Run(float seconds) => Host.Run(seconds);

    protected static void Tap(KeyCode key)
    {
        Host.Press(key);
        Host.Frame();
        Host.Release(key);
    }
}
