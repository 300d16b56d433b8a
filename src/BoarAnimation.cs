/*
 * Moves a boar between path3/point1 and path3/point2 through the static move state, which Update
 * acts on each frame and which its coroutines, its bullet trigger and BoarRun also set. The walk
 * case re-targets the first point every frame and starts wait1sec, which marks the arrival and
 * switches to s_walk1. wait2 then sends the boar on to the second point after 5 s. A bullet into
 * BoarRun's trigger makes the boar flee there at speed 10. A bullet into the boar's own trigger
 * runs the death case once, after which Respawn sees deathboar and replaces the body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
/// <summary>
/// Shared state set for the boar, in StateMove's order. s_idle_02 is the first member and so the default value.
/// </summary>
public enum StateMoveBoar
{
    s_idle_02,
    s_walk,
    s_walk1,
    s_idle_01,
    s_run,
    s_death,
    /// <summary>
    /// Update has no case for s_none, so the one-shot death and run cases switch to it to avoid
    /// repeating.
    /// </summary>
    s_none
}
public class BoarAnimation : MonoBehaviour
{

    //state

    public static bool deathboar;
    /// <summary>
    /// Respawn sets this while a replacement is pending and clears it in spawnwait. Meanwhile the
    /// death case and BoarRun are ignored.
    /// </summary>
    public static bool deadrespawnboar;
    public static bool reachpoint;
    //Otkuda tekay 
    public GameObject destination;
    public GameObject destination1;

    //Animation
    Animation anim;
    // Wait Corutine
    IEnumerator wait1;
    int state;
    float waittime;
    /// <summary>
    /// Static, so every boar instance and BoarRun share one state. A respawned boar's Start sets it
    /// back to s_walk.
    /// </summary>
    public static StateMoveBoar move;
    // nav 
    NavMeshAgent agentboar;
    // Use this for initialization
    void Start()
    {

        deathboar = false;
        move =StateMoveBoar.s_walk;
        agentboar = GetComponent<NavMeshAgent>();


        anim = GetComponent<Animation>();
        destination = GameObject.Find("path3/point1");
        destination1 = GameObject.Find("path3/point2");

    }

    // Update is called once per frame
    void Update()
    {
        //logic 
        switch (move)
        {
            case StateMoveBoar.s_walk:
                 if (!deathboar)
                        {
             
                        
                       
                        anim.Play("walk");
                        agentboar.SetDestination(destination.transform.position);
                        // A new wait1sec starts on each frame in s_walk, so several may be
                        // pending. Each re-checks the distance and the state after its second.
                        StartCoroutine(wait1sec());
        
            }
                break;

            case StateMoveBoar.s_idle_01:
                if (!deathboar)
                {
                    anim.Play("idle1");
                    move = StateMoveBoar.s_walk;
                }
                break;
            case StateMoveBoar.s_death:
                if (!deadrespawnboar)
                {

                  
               
                anim.Stop();
                        
                       
                      
                        anim.Play("death");
                        // This runs once per death because move becomes s_none below. The DEAD tag
                        // lets Respawn find the body.
                        gun12.kill++;
                        agentboar.Stop();
                        deathboar = true;
                        reachpoint = false;
                        move = StateMoveBoar.s_none;
                        gameObject.tag = "DEAD";
               
            }
                       break;
            case StateMoveBoar.s_walk1:
                if (!deathboar)
                {


                    StartCoroutine(wait2());
                }
                break;

            case StateMoveBoar.s_idle_02:
                if (!deathboar)
                {

                    StartCoroutine(waitstart());

                }
                break;

            case StateMoveBoar.s_run:
                   if (!deathboar)
                {
                 
                        anim.Play("run");
                        agentboar.speed = 10;
                        // The boar flees to its second point rather than toward the player.
                        // Because move goes to s_none, the flight is set once per trigger.
                        agentboar.SetDestination(destination1.transform.position);
                  
                         move = StateMoveBoar.s_none;
                }
        
            break;

        }


    }
      

  
    public IEnumerator waitstart()
    {
        yield return new WaitForSeconds(5);

        if (!deathboar && (agentboar.remainingDistance < 0.2) && move == StateMoveBoar.s_idle_02)
        {
            anim.Play("idle1");
        }
        move = StateMoveBoar.s_walk1;
    }
    public IEnumerator wait1sec()
    {
        if (!deathboar && (!reachpoint))
        {

            yield return new WaitForSeconds(1);
            // An arrival counts only within 0.2 units and while still walking.
            if ((agentboar.remainingDistance < 0.2) && move == StateMoveBoar.s_walk)
            {

                BoarRun.runboar1 = false;
                anim.Play("idle1");
                reachpoint = true;
                move = StateMoveBoar.s_walk1;
            }
        }
    }
    public IEnumerator wait2()
    {

        yield return new WaitForSeconds(5);

        if (!deathboar && (reachpoint))
        {
            // The destination is set whether or not runboar1 is set. The flag only decides whether
            // the walk animation plays and whether reachpoint can be cleared.
            agentboar.SetDestination(destination1.transform.position);
            if (!BoarRun.runboar1)
            {
                anim.Play("walk");
                if (agentboar.remainingDistance < 0.2)
                {
                    reachpoint = false;
                }

            }


        }

    }
   
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Bullet" && !deathboar)
        {
            move = StateMoveBoar.s_death;

        }


    }



}
