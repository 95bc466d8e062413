using UnityEngine;
using Xunit;

// The scripts share the stand-in's static scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and builds what it needs as the host's part does.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
    }

    /// <summary>An inactive object with these components, to be filled and then activated.</summary>
    protected static GameObject Make(string name, params System.Type[] components)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        foreach (System.Type type in components) go.AddComponent(type);
        return go;
    }

    protected static void Steps(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step();
    }
}
