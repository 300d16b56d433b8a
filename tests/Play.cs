using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the example's scene, frames at 30 a second, a touch handed to a script as
/// physics would, and where an object stands.
/// </summary>
static class Play
{
    // Statics outlive a scene: the waiting flags, the reached points and the zoom that a test may leave
    // set start cleared, as in a new process.
    public static GameObject Load()
    {
        DeerAnimation.deadrespawndeer = BoarAnimation.deadrespawnboar = FoxAnimation.deadrespawnfox = false;
        DeerAnimation.reachpoint = BearAnimation.reachpoint = BoarAnimation.reachpoint = FoxAnimation.reachpoint = false;
        gun12.crossed = false;
        return SceneBuilder.Load();
    }

    public static void Seconds(float seconds)
    {
        for (int i = 0; i < System.Math.Round(seconds * 30); i++) EngineLoop.RunFrame(1f / 30);
    }

    public static void Hit(GameObject target, string tag = "Bullet")
    {
        GameObject shot = new GameObject("Shot");
        shot.tag = tag;
        target.SendMessage("OnTriggerEnter", shot.AddComponent<Collider>());
    }

    // True when the object stands within a step of one of the named objects.
    public static bool AtOneOf(GameObject go, params string[] names)
    {
        foreach (string name in names)
            if (Vector3.Distance(go.transform.position, GameObject.Find(name).transform.position) < 0.2f) return true;
        return false;
    }
}
