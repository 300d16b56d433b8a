/*
 * Rebuilds the hunting scene from an empty engine on each call. Plain marker objects are placed by
 * name and tag so the game's scripts can look them up. A single Game object then carries the
 * scripts, with their fields wired to those markers and to the prefabs. Load returns the Game
 * object for the caller to drive frame by frame.
 */
using UnityEngine;

/// <summary>
/// Builds the hunting scene as the Unity editor would hold it: the spawn points, the paths, the crate
/// points, the player's rig, the overlays, the menu's panels, the prefabs and the object that holds the
/// game's scripts with their fields set.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// Empties the scene, builds it anew and returns the object holding the game's scripts.
    /// </summary>
    public static GameObject Load()
    {
        // Clearing first drops every object and coroutine left from an earlier load, so
        // GameObject.Find, which returns the first match, finds this scene's SPAWN1 and not an
        // older one.
        EngineLoop.Clear();
        Vector3[] spawns = { new Vector3(-20, 0, 20), new Vector3(-25, 0, 25), new Vector3(20, 0, 25), new Vector3(25, 0, 20), new Vector3(-20, 0, -20), new Vector3(20, 0, -20) };
        for (int i = 0; i < spawns.Length; i++) Place("SPAWN" + (i + 1), null, spawns[i]);
        Place("SPAWNMALLARD1", null, new Vector3(0, 0, 40));
        Place("SPAWNMALLARD2", null, new Vector3(5, 0, 60));
        Path("path1", new Vector3(-10, 0, 30), new Vector3(-30, 0, 40));
        Path("path2", new Vector3(15, 0, 30), new Vector3(30, 0, 30), new Vector3(10, 0, 40), new Vector3(35, 0, 40));
        Path("path3", new Vector3(-10, 0, -30), new Vector3(-30, 0, -40));
        Path("path4", new Vector3(10, 0, -30), new Vector3(30, 0, -40));
        Vector3[] pond = new Vector3[10];
        // The ten points lie on a circle of radius 15 around (0, 0, 50), about 36 degrees apart
        // since 0.628 is close to a tenth of 2π: point1 is (15, 0, 50) and point6 lands near (-15,
        // 0, 50).
        for (int i = 0; i < pond.Length; i++) pond[i] = new Vector3(15 * (float)System.Math.Cos(i * 0.628), 0, 50 + 15 * (float)System.Math.Sin(i * 0.628));
        Path("Path5", pond);
        // Thirteen markers in a row at z 10, three apart, from x -18 for GameObject1 to x 18 for
        // GameObject13.
        for (int i = 1; i <= 13; i++) Place("GameObject" + i, null, new Vector3(3 * i - 21, 0, 10));

        // The nesting gives the CardboardMain/Head/Main Camera path that Program looks up, and
        // Player, placed under the camera, moves with it.
        GameObject camera = Place("Main Camera", Place("Head", Place("CardboardMain", null, new Vector3(0, 0, 0)), new Vector3(0, 0, 0)), new Vector3(0, 0, 0));
        camera.tag = "MainCamera";
        camera.AddComponent<Collider>();
        Place("Player", camera, new Vector3(0, 0, 0)).AddComponent<gun12>();
        Place("RED", null, new Vector3(0, 0, 0)).AddComponent<SpriteRenderer>().enabled = false;
        GameObject game = new GameObject("Game");
        HelpUI help = game.AddComponent<HelpUI>();
        // Each hint overlay starts inactive, so GameObject.Find misses it until something
        // activates it.
        help.zoomimage = Hidden("zoomimage");
        help.shootimage = Hidden("shootimage");
        help.outimage = Hidden("outimage");
        MenuPurchase menu = game.AddComponent<MenuPurchase>();
        menu.Bullet = Place("Bullet", null, new Vector3(0, 0, 0));
        menu.Levels = Place("Levels", null, new Vector3(0, -500, 0));

        // Under an inactive holder the prefabs are neither found nor updated.
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        Spawn spawn = game.AddComponent<Spawn>();
        spawn.deer = Animal<DeerAnimation, Run>("STAG", prefabs);
        spawn.bear = Animal<BearAnimation, BearRun>("BEAR", prefabs);
        spawn.boar = Animal<BoarAnimation, BoarRun>("BOAR", prefabs);
        spawn.fox = Animal<FoxAnimation, FoxRun>("FOX", prefabs);
        GameObject mallard = Place("Mallard", prefabs, new Vector3(0, 0, 0));
        mallard.AddComponent<NavMeshAgent>();
        Rigidbody body = mallard.AddComponent<Rigidbody>();
        body.isKinematic = true;
        body.useGravity = false;
        mallard.AddComponent<Collider>();
        mallard.AddComponent<MallardAnimation>();
        Place("Model", mallard, new Vector3(0, 0, 0)).AddComponent<Animator>();
        // One mallard is live from the start at the SPAWNMALLARD1 spot; it is renamed from
        // Mallard(Clone) so that a lookup of Mallard finds this clone rather than the prefab.
        Object.Instantiate(mallard, new Vector3(0, 0, 40), Quaternion.identity).name = "Mallard";
        GameObject crate = Place("Crate", prefabs, new Vector3(0, 0, 0));
        crate.AddComponent<Collider>();
        crate.AddComponent<Pickupbullet>();

        cubespawn crates = game.AddComponent<cubespawn>();
        crates.cube1 = crates.cube2 = crates.cube3 = crates.cube4 = crates.cube5 = crate;
        Respawn respawn = game.AddComponent<Respawn>();
        respawn.stag = spawn.deer;
        respawn.bear = spawn.bear;
        respawn.boar = spawn.boar;
        respawn.fox = spawn.fox;
        respawn.mallard = mallard;
        game.AddComponent<Collider>();
        game.AddComponent<ImmersvAds>();
        game.AddComponent<Leaderboardshow>();
        game.AddComponent<SDKExample>();
        return game;
    }

    static GameObject Place(string name, GameObject parent, Vector3 position)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the position, so the position given is in world space: the
        // position setter converts it to a local offset against the parent.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = position;
        return go;
    }

    static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static void Path(string name, params Vector3[] points)
    {
        GameObject path = Place(name, null, new Vector3(0, 0, 0));
        for (int i = 0; i < points.Length; i++)
        {
            // Points are named point1, point2 and so on in the order given, and each is tagged
            // Point with a collider so that tag lookups can find it.
            GameObject point = Place("point" + (i + 1), path, points[i]);
            point.tag = "Point";
            point.AddComponent<Collider>();
        }
    }

    // An animal prefab, with the child zone whose script makes it flee or charge when a bullet passes.
    static GameObject Animal<TAnimal, TRun>(string name, GameObject prefabs) where TAnimal : MonoBehaviour, new() where TRun : MonoBehaviour, new()
    {
        GameObject animal = Place(name, prefabs, new Vector3(0, 0, 0));
        animal.tag = "Enemy";
        animal.AddComponent<Animation>();
        animal.AddComponent<NavMeshAgent>();
        animal.AddComponent<CapsuleCollider>();
        animal.AddComponent<TAnimal>();
        // As a child, the zone is copied along with the animal by Instantiate and is found by
        // GetComponentInChildren on the animal.
        GameObject zone = Place("RunZone", animal, new Vector3(0, 0, 0));
        zone.AddComponent<Collider>();
        zone.AddComponent<TRun>();
        return animal;
    }
}
