using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the host's part: loads the scene and plays about fifteen seconds at 30 frames a second. The
/// player zooms and shoots the deer, a crate and the mallard, and a shot near the bear makes it charge
/// the camera. A shot, and the camera touching the bear, are handed to the scripts as physics would.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Application.LoadLevel(1);
        GameObject game = SceneBuilder.Load();
        GameObject camera = GameObject.Find("CardboardMain/Head/Main Camera");
        gun12 gun = GameObject.Find("Player").GetComponent<gun12>();
        GameObject shot = new GameObject("Shot");
        shot.tag = "Bullet";
        Collider bullet = shot.AddComponent<Collider>();
        HashSet<NavMeshAgent> seen = new HashSet<NavMeshAgent>();
        bool bearAtCamera = false;

        for (int frame = 1; frame <= 450; frame++)
        {
            EngineLoop.RunFrame(1f / 30);
            if (frame == 30) gun.ZoomIn();
            if (frame == 60) Shoot("the deer", GameObject.Find("STAG(Clone)"), bullet);
            if (frame == 75) Shoot("a crate", Object.FindObjectsOfType<Pickupbullet>()[0].gameObject, bullet);
            if (frame == 90) Shoot("near the bear", GameObject.Find("BEAR(Clone)").GetComponentInChildren<BearRun>().gameObject, bullet);
            if (frame == 120) Shoot("the mallard", GameObject.Find("Mallard"), bullet);

            GameObject bear = GameObject.Find("BEAR(Clone)");
            if (bear != null && Vector3.Distance(bear.transform.position, camera.transform.position) < 1.5f)
            {
                if (!bearAtCamera) System.Console.WriteLine("the bear reaches the camera");
                bear.SendMessage(bearAtCamera ? "OnTriggerStay" : "OnTriggerEnter", camera.GetComponent<Collider>());
                bearAtCamera = true;
            }
            // A mallard that reaches a point touches its collider.
            foreach (MallardAnimation mallard in Object.FindObjectsOfType<MallardAnimation>())
                foreach (GameObject point in GameObject.FindGameObjectsWithTag("Point"))
                    if (Vector3.Distance(mallard.transform.position, point.transform.position) < 0.05f) mallard.gameObject.SendMessage("OnTriggerEnter", point.GetComponent<Collider>());
            foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>())
                if (seen.Add(agent)) System.Console.WriteLine("spawned " + agent.gameObject.name + " at " + agent.transform.position);
            if (frame % 30 == 0) Report(frame / 30, gun);
        }
        System.Console.WriteLine("player dead: " + gun.PlayerDie + ", level loaded: " + Application.loadedLevel);
        game.GetComponent<Leaderboardshow>().SubmitScoress();
    }

    static void Shoot(string what, GameObject target, Collider bullet)
    {
        System.Console.WriteLine("shoot " + what);
        target.SendMessage("OnTriggerEnter", bullet);
    }

    // One line from the scripts' own state: the animals, the kills, the bullets and the hints shown.
    static void Report(int second, gun12 gun)
    {
        string line = second + "s:";
        foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>())
            line += " " + agent.gameObject.name + (agent.gameObject.tag == "DEAD" ? " (dead) " : " ") + agent.transform.position;
        line += " | kills " + gun12.kill + ", bullets " + gun.bullets + ", zoomed " + gun12.crossed + ", hints:";
        foreach (string hint in new[] { "zoomimage", "shootimage", "outimage" })
            if (GameObject.Find(hint) != null) line += " " + hint;
        System.Console.WriteLine(line);
    }
}
