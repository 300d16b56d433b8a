using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the example's scene, frames at 30 a second, and where an object stands.
/// </summary>
static class Play
{
    public static GameObject Load()
    {
        return SceneBuilder.Load();
    }

    public static void Seconds(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds * 30); i++) EngineLoop.RunFrame(1f / 30);
    }

    // True when the object stands within a step of one of the named objects.
    public static bool AtOneOf(GameObject go, params string[] names)
    {
        foreach (string name in names)
            if (Vector3.Distance(go.transform.position, GameObject.Find(name).transform.position) < 0.2f) return true;
        return false;
    }
}
