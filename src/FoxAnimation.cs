/*
 * Moves a fox between path4/point1 and path4/point2 through the static move state, which Update
 * reads each frame and which its coroutines, its bullet trigger and FoxRun also write. The walk
 * case re-targets the first point every frame and starts wait1sec, which records the arrival and
 * switches to s_walk1. wait2 then sends the fox on to the second point after 5 s. A bullet through
 * FoxRun's trigger makes it flee there at speed 10. A bullet into the fox's own trigger runs the
 * death case once, after which Respawn sees deathfox and replaces the body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
/// <summary>
/// Shared state set for the fox, in StateMove's order. s_idle_02 is the first member and so the default value.
/// </summary>
public enum StateMoveFox
{
    s_idle_02,
    s_walk,
    s_walk1,
    s_idle_01,
    s_run,
    s_death,
    /// <summary>
    /// Update has no case for s_none, so the death and run cases switch to it to act only once.
    /// </summary>
    s_none
}
public class FoxAnimation : MonoBehaviour
{

    //state

    public static bool deathfox;
    /// <summary>
    /// Respawn sets this while a replacement is pending and clears it in spawnwait. It blocks the
    /// death case and FoxRun's trigger.
    /// </summary>
    public static bool deadrespawnfox;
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
    /// Static, so all fox instances and FoxRun share one state. A respawned fox's Start puts it
    /// back to s_walk.
    /// </summary>
    public static StateMoveFox move;
    // nav 
    NavMeshAgent agentfox;
   
    void Start()
    { 

        deathfox = false;
        move = StateMoveFox.s_walk;
        agentfox = GetComponent<NavMeshAgent>();


        anim = GetComponent<Animation>();
        destination = GameObject.Find("path4/point1");
        destination1 = GameObject.Find("path4/point2");

    }

   
    void Update()
    {
        
        switch (move)
        {
            case StateMoveFox.s_walk:
                 if (!deathfox)
                        {
           
                       
                        anim.Play("walk");
                        agentfox.SetDestination(destination.transform.position);
                        // A new wait1sec starts each frame the fox stays in s_walk, so several may
                        // be pending. Each re-checks the distance and the state after its second.
                        StartCoroutine(wait1sec());
            }
                break;

            case StateMoveFox.s_idle_01:
                if (!deathfox)
                {              
                        anim.Play("idle1");
                        move = StateMoveFox.s_walk; 
                }
                break;
            case StateMoveFox.s_death:
                if (!deadrespawnfox)
                {             
                            anim.Stop();                                             
                            anim.Play("death");
                            // This runs once per death, because move becomes s_none below. The
                            // DEAD tag is how Respawn finds the body.
                            gun12.kill++;
                            agentfox.Stop();
                            deathfox = true;
                            reachpoint = false;
                            move = StateMoveFox.s_none;
                            gameObject.tag = "DEAD";
                
            }
                        break;
            case StateMoveFox.s_walk1:
                if (!deathfox)
                {
                    StartCoroutine(wait2());
                }
                break;

            case StateMoveFox.s_idle_02:
                if (!deathfox)
                {

                    StartCoroutine(waitstart());

                }
                break;

            case StateMoveFox.s_run:
                if (!deathfox)
                {
                        anim.Play("run");
                        agentfox.speed = 10;
                        // The fox flees to the second point at speed 10, and s_none keeps the
                        // flight from being re-issued each frame.
                        agentfox.SetDestination(destination1.transform.position);
                                
                        move = StateMoveFox.s_none;
        
          }
            break;

        }


    }
    public IEnumerator waitstart()
    {
        yield return new WaitForSeconds(5);

        // Plays the idle only if the fox has arrived and is still in s_idle_02 after 5 s.
        if (!deathfox && (agentfox.remainingDistance < 0.2) && move == StateMoveFox.s_idle_02)
        {
            anim.Play("idle1");
        }
        move = StateMoveFox.s_walk1;
    }
    public IEnumerator wait1sec()
    {
        if (!deathfox && (!reachpoint))
        {

            yield return new WaitForSeconds(1);
            // An arrival counts only within 0.2 units and while still walking.
            if ((agentfox.remainingDistance < 0.2) && move == StateMoveFox.s_walk)
            {

                FoxRun.runfox1 = false;
                anim.Play("idle1");
                reachpoint = true;
                move = StateMoveFox.s_walk1;
            }
        }
    }
    public IEnumerator wait2()
    {

        yield return new WaitForSeconds(5);

        if (!deathfox && (reachpoint))
        {
            // The target is set whether or not runfox1 is set. The flag only decides whether the
            // walk animation plays and whether reachpoint may be cleared.
            agentfox.SetDestination(destination1.transform.position);
            if (!FoxRun.runfox1)
            {
                anim.Play("walk");
                if (agentfox.remainingDistance < 0.2)
                {
                    reachpoint = false;
                }

            }


        }

    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Bullet" && !deathfox)
        {
            move = StateMoveFox.s_death;
           
        }
        
       
    }



}
