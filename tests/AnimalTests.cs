/*
 * Drives the example scene frame by frame and checks what the animals do: where spawning puts each
 * animal and the ammo crates, how the stag, boar and fox walk their paths, flee when their run
 * zone is touched and die to a shot, how the bear charges and kills the player, how the mallard
 * swims its points, and how dead animals are replaced. Each check starts from Play.Load, which
 * clears the scripts' statics and rebuilds the scene, and then advances whole frames at 30 a
 * second before asserting. Static counters such as gun12.kill are read before a shot and compared
 * after it, so only the change is tested.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AnimalTests
{
    /// <summary>
    /// The six points that any replaced land animal may appear at; the mallard has its own two.
    /// </summary>
    static readonly string[] Spawns = { "SPAWN1", "SPAWN2", "SPAWN3", "SPAWN4", "SPAWN5", "SPAWN6" };

    [Fact]
    public void SpawnPlacesOneOfEachAnimalInItsBand()
    {
        Play.Load();
        // One frame is enough for spawning to run; the fox has a single allowed point, which it
        // shares with the boar's band.
        Play.Seconds(1f / 30);
        // OnlyOne counts every Enemy-tagged object with that name, so a second copy fails the
        // check even when one copy stands in its band.
        Assert.True(OnlyOne("STAG(Clone)") && Play.AtOneOf(GameObject.Find("STAG(Clone)"), "SPAWN1", "SPAWN2"));
        Assert.True(OnlyOne("BEAR(Clone)") && Play.AtOneOf(GameObject.Find("BEAR(Clone)"), "SPAWN3", "SPAWN4"));
        Assert.True(OnlyOne("BOAR(Clone)") && Play.AtOneOf(GameObject.Find("BOAR(Clone)"), "SPAWN5", "SPAWN6"));
        Assert.True(OnlyOne("FOX(Clone)") && Play.AtOneOf(GameObject.Find("FOX(Clone)"), "SPAWN6"));
    }

    [Fact]
    public void CubespawnPutsFiveCratesOnDistinctPointsOnce()
    {
        Play.Load();
        Play.Seconds(0.1f);
        HashSet<string> points = new HashSet<string>();
        // Each crate is matched against the 13 candidate points, and the set keeps a point only
        // once, so two crates on one point would give a count below five.
        foreach (Pickupbullet crate in UnityEngine.Object.FindObjectsOfType<Pickupbullet>())
            for (int i = 1; i <= 13; i++)
                if (Play.AtOneOf(crate.gameObject, "GameObject" + i)) points.Add("GameObject" + i);
        Assert.Equal(5, points.Count);
        // A further 30 frames must not add crates, so spawning happens once per scene.
        Play.Seconds(1);
        Assert.Equal(5, UnityEngine.Object.FindObjectsOfType<Pickupbullet>().Length);
    }

    [Fact]
    public void DeerBoarAndFoxWalkFleeAndDieOnce()
    {
        // The stag's clip names end in an underscore while the boar's and fox's do not, so the
        // names are passed in.
        WalkFleeAndDie<Run>("STAG(Clone)", "path1", "walk_", "idle1_", "run_", "death_");
        WalkFleeAndDie<BoarRun>("BOAR(Clone)", "path3", "walk", "idle1", "run", "death");
        WalkFleeAndDie<FoxRun>("FOX(Clone)", "path4", "walk", "idle1", "run", "death");
    }

    static void WalkFleeAndDie<TRun>(string name, string path, string walk, string idle, string run, string death) where TRun : MonoBehaviour
    {
        // That helper plays its own scene, so the scene is loaded again here and the checks below
        // start from spawn.
        RestsThenWalksOn(name, walk, idle, new[] { path + "/point1" }, new[] { path + "/point2" });
        Play.Load();
        Play.Seconds(0.1f);
        GameObject animal = GameObject.Find(name);
        Animation anim = animal.GetComponent<Animation>();
        NavMeshAgent agent = animal.GetComponent<NavMeshAgent>();
        Assert.True(anim.IsPlaying(walk));
        Assert.Equal(GameObject.Find(path + "/point1").transform.position, agent.destination);
        // Over 30 frames the remaining distance must drop by more than one unit, which shows the
        // agent is really moving rather than only holding a destination.
        float distance = agent.remainingDistance;
        Play.Seconds(1);
        Assert.True(agent.remainingDistance < distance - 1);

        // The TRun component sits on the run zone child, and hitting it with a Bullet-tagged
        // collider is what starts the flight.
        Play.Hit(animal.GetComponentInChildren<TRun>().gameObject);
        Play.Seconds(0.1f);
        Assert.True(anim.IsPlaying(run));
        Assert.Equal(10, agent.speed);
        Assert.Equal(GameObject.Find(path + "/point2").transform.position, agent.destination);

        // The second shot at an animal already tagged DEAD must not count, so the total rises by
        // exactly one.
        int kills = gun12.kill;
        Play.Hit(animal);
        Play.Seconds(0.1f);
        Assert.True(anim.IsPlaying(death) && agent.isStopped);
        Assert.Equal("DEAD", animal.tag);
        Play.Hit(animal);
        Play.Seconds(0.1f);
        Assert.Equal(kills + 1, gun12.kill);
    }

    // In a new round the animal rests at the first point that it reaches, then walks on to one of the next.
    static void RestsThenWalksOn(string name, string walk, string idle, string[] firsts, string[] seconds)
    {
        Play.Load();
        Play.Seconds(0.1f);
        GameObject animal = GameObject.Find(name);
        Animation anim = animal.GetComponent<Animation>();
        // Waits at most 400 frames, about 13.3 seconds, for the idle clip; if it never plays, the
        // position check below decides the test.
        for (int frame = 0; !anim.IsPlaying(idle) && frame < 400; frame++) Play.Seconds(1f / 30);
        Assert.True(Play.AtOneOf(animal, firsts));
        // A rest of 5 seconds plus three frames of margin, then 12 seconds of walking to reach the
        // next point.
        Play.Seconds(5.1f);
        Assert.True(anim.IsPlaying(walk));
        Play.Seconds(12);
        Assert.True(Play.AtOneOf(animal, seconds));
    }

    [Fact]
    public void BearWalksChargesKillsThePlayerAndDies()
    {
        RestsThenWalksOn("BEAR(Clone)", "walk", "idle4Legs", new[] { "path2/point1", "path2/point2" }, new[] { "path2/point3", "path2/point4" });
        Play.Load();
        // The scene is marked as level 1 so that the return to level 0 after the player's death
        // can be seen.
        Application.LoadLevel(1);
        Play.Seconds(0.1f);
        GameObject bear = GameObject.Find("BEAR(Clone)");
        Animation anim = bear.GetComponent<Animation>();
        NavMeshAgent agent = bear.GetComponent<NavMeshAgent>();
        Assert.Equal(2, agent.speed);
        Assert.True(agent.destination.Equals(GameObject.Find("path2/point1").transform.position) || agent.destination.Equals(GameObject.Find("path2/point2").transform.position));

        GameObject zone = bear.GetComponentInChildren<BearRun>().gameObject;
        Play.Hit(zone);
        Play.Seconds(0.1f);
        Assert.True(anim.IsPlaying("run") && agent.speed == 10);
        Assert.Equal(GameObject.Find("Player").transform.position, agent.destination);
        // The first touch removes BearRun from the zone, so the second touch finds no script and
        // the test expects BearAnimation.move at s_none.
        Assert.Null(zone.GetComponent<BearRun>());
        Play.Hit(zone);
        Assert.Equal(StateMoveBear.s_none, BearAnimation.move);

        gun12 gun = GameObject.Find("Player").GetComponent<gun12>();
        // Zooming sets gun12.crossed, and the death sequence is expected to clear it again.
        gun.ZoomIn();
        Collider camera = GameObject.Find("Main Camera").GetComponent<Collider>();
        Collider ground = new GameObject("Ground").AddComponent<Collider>();
        // Entering the camera's trigger makes the bear rear up; a capsule direction of 1 is the Y
        // axis, so the collider stands upright.
        bear.SendMessage("OnTriggerEnter", camera);
        Assert.True(anim.IsPlaying("4LegsTo2Legs"));
        Assert.Equal(1, bear.GetComponent<CapsuleCollider>().direction);
        // 140 frames are about 4.7 seconds: at frame 0 the red overlay shows, at frame 31 (about 1
        // second) the claw attack plays, and at frame 90 (3 seconds) the player is gone while
        // still zoomed.
        for (int frame = 0; frame < 140; frame++)
        {
            bear.SendMessage("OnTriggerStay", camera);
            bear.SendMessage("OnTriggerStay", ground);
            Play.Seconds(1f / 30);
            if (frame == 0) Assert.True(GameObject.Find("RED").GetComponent<SpriteRenderer>().enabled);
            if (frame == 31) Assert.True(anim.IsPlaying("2LegsClawsAttackL"));
            if (frame == 90) Assert.True(GameObject.Find("Player") == null && gun12.crossed);
        }
        // Rotating the forward vector by the rig's rotation gives the view direction; a y above
        // 0.9 means it points almost straight up.
        Vector3 view = GameObject.Find("CardboardMain").transform.rotation * new Vector3(0, 0, 1);
        Assert.True(view.y > 0.9f);
        Assert.True(gun.PlayerDie && !gun12.crossed);
        Assert.Equal(1, Application.loadedLevel);
        Play.Seconds(2);
        Assert.Equal(0, Application.loadedLevel);

        // The bear that reared dies with the two-leg clip, while a fresh bear on four legs dies
        // with the four-leg clip.
        Assert.Equal("2LegsDeath", ShotDead(bear));
        Play.Load();
        Play.Seconds(0.1f);
        Assert.Equal("4LegsDeath", ShotDead(GameObject.Find("BEAR(Clone)")));

        // A bear that walks into the camera rears up rather than walking on.
        Play.Load();
        Play.Seconds(0.1f);
        bear = GameObject.Find("BEAR(Clone)");
        bear.SendMessage("OnTriggerEnter", GameObject.Find("Main Camera").GetComponent<Collider>());
        Play.Seconds(0.1f);
        Assert.True(bear.GetComponent<Animation>().IsPlaying("4LegsTo2Legs"));
    }

    // Shoots the bear, checks the kill and the tag, and gives the death it plays.
    static string ShotDead(GameObject bear)
    {
        int kills = gun12.kill;
        Play.Hit(bear);
        Play.Seconds(0.1f);
        Assert.Equal(kills + 1, gun12.kill);
        Assert.Equal("DEAD", bear.tag);
        // IsPlaying serves as the predicate, so this gives the first death clip that is playing,
        // or null when neither is, which fails the comparison.
        return Array.Find(new[] { "2LegsDeath", "4LegsDeath" }, bear.GetComponent<Animation>().IsPlaying);
    }

    [Fact]
    public void MallardSwimsItsPointsInTurnAndDiesToGravity()
    {
        Play.Load();
        Play.Seconds(0.1f);
        GameObject mallard = GameObject.Find("Mallard");
        NavMeshAgent agent = mallard.GetComponent<NavMeshAgent>();
        // Eleven touches step the destination through point1 to point10 and back to point1,
        // because touch 10 gives 10 % 10 + 1 = 1, which shows the path wraps.
        for (int touch = 0; touch <= 10; touch++)
        {
            Play.Seconds(1f / 30);
            Assert.Equal(GameObject.Find("Path5/point" + (touch % 10 + 1)).transform.position, agent.destination);
            Play.Hit(mallard, "Point");
        }

        int kills = gun12.kill;
        Play.Hit(mallard);
        Play.Hit(mallard);
        Assert.Equal(kills + 1, gun12.kill);
        Assert.Equal("DEAD", mallard.tag);
        Assert.True(mallard.GetComponentInChildren<Animator>().IsPlaying("Dead"));
        Rigidbody body = mallard.GetComponent<Rigidbody>();
        // After death the agent is off and the body is left to gravity.
        Assert.True(!agent.enabled && !body.isKinematic && body.useGravity);
    }

    [Fact]
    public void DeadAnimalsAreReplacedAfterThreeSeconds()
    {
        Play.Load();
        Play.Seconds(0.1f);
        Replaced<DeerAnimation>(() => DeerAnimation.deadrespawndeer, () => DeerAnimation.move == StateMove.s_run, Spawns);
        Replaced<BearAnimation>(() => BearAnimation.deadrespawn, () => BearAnimation.move == StateMoveBear.s_run, Spawns);
        Replaced<BoarAnimation>(() => BoarAnimation.deadrespawnboar, () => BoarAnimation.move == StateMoveBoar.s_run, Spawns);
        Replaced<FoxAnimation>(() => FoxAnimation.deadrespawnfox, () => FoxAnimation.move == StateMoveFox.s_run, Spawns);
        // The mallard has no waiting flag or run state, so both checks return false and only its
        // timing and spawn points are tested.
        Replaced<MallardAnimation>(() => false, () => false, "SPAWNMALLARD1", "SPAWNMALLARD2");

        GameObject stag = GameObject.Find("STAG(Clone)");
        // The Game object's trigger gets the stag's collider and replaces the stag within one
        // frame with a new object at a spawn point.
        GameObject.Find("Game").SendMessage("OnTriggerEnter", stag.GetComponent<Collider>());
        Play.Seconds(1f / 30);
        Assert.True(OnlyOne("STAG(Clone)") && GameObject.Find("STAG(Clone)") != stag);
        Assert.True(Play.AtOneOf(GameObject.Find("STAG(Clone)"), Spawns));
    }

    // Shoots the animal, shoots its run zone while it waits, and times its replacement.
    static void Replaced<TAnimal>(Func<bool> waiting, Func<bool> running, params string[] spawns) where TAnimal : MonoBehaviour
    {
        // Takes the first object found, which relies on one animal of each type being in the
        // scene.
        GameObject animal = UnityEngine.Object.FindObjectsOfType<TAnimal>()[0].gameObject;
        Play.Hit(animal);
        Play.Seconds(0.1f);
        // Animals without a RunZone child, such as the mallard, skip the waiting checks.
        GameObject zone = GameObject.Find(animal.name + "/RunZone");
        if (zone != null)
        {
            // While the dead animal waits to be replaced, touching its zone must not switch it to
            // running.
            Assert.True(waiting());
            Play.Hit(zone);
            Assert.False(running());
        }
        // Starts at 3 to count the 0.1 seconds already played after the shot; 90 to 93 frames
        // means a replacement between 3.0 and 3.1 seconds.
        int frames = 3;
        for (; UnityEngine.Object.FindObjectsOfType<TAnimal>()[0].gameObject == animal && frames < 200; frames++) Play.Seconds(1f / 30);
        TAnimal[] replaced = UnityEngine.Object.FindObjectsOfType<TAnimal>();
        Assert.InRange(frames, 90, 93);
        // No DEAD-tagged object may remain, so the body is gone once it has been replaced.
        Assert.Empty(GameObject.FindGameObjectsWithTag("DEAD"));
        Assert.True(replaced.Length == 1 && Play.AtOneOf(replaced[0].gameObject, spawns));
        Assert.False(waiting());
    }

    static bool OnlyOne(string name)
    {
        return Array.FindAll(GameObject.FindGameObjectsWithTag("Enemy"), go => go.name == name).Length == 1;
    }
}
