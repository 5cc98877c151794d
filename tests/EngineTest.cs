using System;
using System.IO;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new game: the engine reset, the console captured as the game's log.</summary>
public abstract class EngineTest : IDisposable
{
    protected readonly StringWriter log = new StringWriter();
    static readonly TextWriter console = Console.Out;

    protected EngineTest()
    {
        Engine.Reset();
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>A scene object, built inactive as a scene load builds it.</summary>
    protected static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent == null) go.SetActive(false);
        else go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>Adds a script and sets its scene fields, public or serialized private, by name.</summary>
    protected static T Add<T>(GameObject go, params (string field, object value)[] fields) where T : Component
    {
        var c = go.AddComponent<T>();
        foreach (var (field, value) in fields) Set(c, field, value);
        return c;
    }

    protected static void Set(object target, string field, object value) => Field(target, field).SetValue(target, value);
    protected static object Get(object target, string field) => Field(target, field).GetValue(target);

    static FieldInfo Field(object target, string field)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }
}
