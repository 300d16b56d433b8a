/*
 * Moves a deer between path1/point1 and path1/point2 through the static StateMove field, which
 * Update acts on each frame and which its coroutines, its bullet trigger and Run also set. Walking
 * re-targets the first point each frame and starts wait1sec, which marks the arrival and switches
 * to s_walk1. wait2 then sends the deer to the second point after 5 s. A bullet through Run's
 * trigger makes it flee there at speed 10. A bullet into its own trigger runs the death case once,
 * which Respawn detects through the death flag and the DEAD tag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// State set whose member order the other animal enums repeat. s_idle_02 is first and so is the
/// default of move before Start sets s_walk.
/// </summary>
public enum StateMove
{
   s_idle_02,
    s_walk,
    s_walk1,
    s_idle_01,
    s_run,
    s_death,
    s_none
    
}
public class DeerAnimation : MonoBehaviour
{
  //state
 
   public static bool death;
   /// <summary>
   /// Respawn sets this while a replacement is pending and clears it in spawnwait. It blocks the
   /// death case and Run's trigger.
   /// </summary>
   public static bool deadrespawndeer;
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
    /// Static, so every deer and Run share it. A respawned deer's Start resets it to s_walk.
    /// </summary>
    public static StateMove move;
    // nav 
      NavMeshAgent agentdeer;
    // Use this for initialization
    void Start()
    {

        death = false;
      move = StateMove.s_walk;
      agentdeer = GetComponent<NavMeshAgent>();
      

      anim = GetComponent<Animation>();
      destination = GameObject.Find("path1/point1");
        destination1 = GameObject.Find("path1/point2");

    }
   
    // Update is called once per frame
    void Update()
    {
        //logic 
     if(!death && GetComponent<NavMeshAgent>().remainingDistance < 0.2 && move == StateMove.s_idle_02 && reachpoint )   { move = StateMove.s_idle_01;}
      // The check just above turns s_idle_02 into s_idle_01 once reachpoint is set and the agent
      // is within 0.2 units. s_idle_01 then plays the idle and sends the deer back to s_walk.
      switch (move)
    {
    case StateMove.s_walk:
                if (!death)
                {
                        anim.Play("walk_");
                        this.GetComponent<NavMeshAgent>().SetDestination(destination.transform.position);
                        // One wait1sec starts per frame in this state, so several can be pending.
                        // Each re-checks the distance and s_walk after its delay.
                        StartCoroutine(wait1sec());
                     
        
            }
    break;
        case StateMove.s_idle_01:
                if (!death)
                {              
                        anim.Play("idle1_");
                        move = StateMove.s_walk; 
                }
        break;
    case StateMove.s_death:
           if (!deadrespawndeer)
            {                
                  
                           anim.Stop(); 
                        
                       
                      
                        anim.Play("death_");
                        // This runs once per death, since move becomes s_none on this frame. The
                        // DEAD tag set below is how Respawn finds the body.
                        gun12.kill++;
                        GetComponent<NavMeshAgent>().Stop();
                        death = true;
                        reachpoint = false;
                        move = StateMove.s_none;
                        gameObject.tag = "DEAD";
                    
            }
        break;
        case StateMove.s_walk1:
                if (!death)
                {


                    StartCoroutine(wait2());
                }
        break;

       case StateMove.s_idle_02:
                if (!death)
                {

                    StartCoroutine(waitstart());

                }
        break;
        
        case StateMove.s_run:
                if (!death)
                { 
                        anim.Play("run_");
                        agentdeer.speed = 10;
                        // The deer flees to its second point, not toward the player. s_none
                        // afterwards keeps the flight from being re-issued every frame.
                        agentdeer.SetDestination(destination1.transform.position);
                  
                        move = StateMove.s_none;
                    
               
            }
        break;
    }
    }
    
public IEnumerator waitstart()
    {
        yield return new WaitForSeconds(5);

        if (!death && (GetComponent<NavMeshAgent>().remainingDistance < 0.2) && move == StateMove.s_idle_02)
        {
            anim.Play("idle1_");
        }
        move = StateMove.s_walk1;
    }
    public IEnumerator wait1sec()
    {
        if (!death && (!reachpoint))
        {

            yield return new WaitForSeconds(1);
            // An arrival counts only within 0.2 units and while still walking.
            if ((GetComponent<NavMeshAgent>().remainingDistance < 0.2) && move == StateMove.s_walk)
            {

                Run.rundeer1 = false;
                anim.Play("idle1_");
                reachpoint = true;
                move = StateMove.s_walk1;
            }
        }
    }
    public IEnumerator wait2()
    {

        yield return new WaitForSeconds(5);

        if (!death && (reachpoint))
        { 
                // The target is set regardless of rundeer1. The flag only controls the walk
                // animation and whether reachpoint can be cleared.
                agentdeer.SetDestination(destination1.transform.position);
            if (!Run.rundeer1)
            {
              anim.Play("walk_");
                if (agentdeer.remainingDistance < 0.2)
                {
                    reachpoint = false;
                }

            }


        }

    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Bullet" && !death)
        { 
            move = StateMove.s_death;
          
        }
       
       
    }



}
