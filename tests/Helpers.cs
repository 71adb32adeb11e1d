using System;
using TMPro;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with no saved values.</summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>A new object with one component whose fields are set, as the editor leaves them, before Awake and OnEnable.</summary>
    protected static T Add<T>(string name, Action<T> set = null) where T : Component => Add(new GameObject(name), set);

    protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        bool active = go.activeSelf;
        go.SetActive(false);
        var component = go.AddComponent<T>();
        set?.Invoke(component);
        go.SetActive(active);
        return component;
    }

    protected static GameObject Obj(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    protected static TextMeshProUGUI Text(string text = "") => Add<TextMeshProUGUI>("Text", t => t.text = text);

    protected static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
}
