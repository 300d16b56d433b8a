/*
 * Drives a bear through walking, pausing, charging, attacking and dying by way of the static move
 * field, which Update reads each frame and which coroutines, triggers and BearRun also write. The
 * walk states start delayed coroutines that check the NavMeshAgent's remaining distance and send
 * the bear from its first random point on to its second. When the camera's collider enters the
 * bear's trigger, the bear rears up and claws, and if the camera stays, a 3 s timer hides the
 * player, turns the view and hands the player's death to gun12. A bullet switches the bear to
 * s_death, after which the beardeath flag and the DEAD tag let Respawn replace the body. Because
 * move, beardeath, reachpoint, hit and deadrespawn are static, all bear instances share them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Shared state set for the bear, in StateMove's order. s_idle_02 is the first member and so the default value.
/// </summary>
public enum StateMoveBear
{
    s_idle_02,
    s_walk,
    s_walk1,
    s_idle_01,
    s_run,
    s_death,
    /// <summary>
    /// Update's switch has no case for this value, so the one-shot states (death, run) and
    /// bearattack switch to it to stop further per-frame work.
    /// </summary>
    s_none
}

public class BearAnimation : MonoBehaviour
{
   public GameObject Player;
    //state
    
   public static bool beardeath;
   /// <summary>
   /// Respawn sets this while a replacement is pending and its spawnwait clears it. While it is
   /// true, the death case, bearattack, the end of the kill sequence and BearRun do nothing.
   /// </summary>
   public static bool deadrespawn;
   /// <summary>
   /// Set on first arrival at destination. It stops further wait1secbear runs from acting, and
   /// wait2bear needs it before walking on.
   /// </summary>
   public static bool reachpoint;
   //Otkuda tekay 
   public GameObject destination;
    public GameObject destination1;

   //Animation
    public Animation anim;
 
   private Quaternion StartRot;
   //Wait Corutine
   IEnumerator wait1;

   int state;
 int i;
int k;
    float waittime;
    public static StateMoveBear move;

    // nav 
      NavMeshAgent agentbear;
 
  /// <summary>
  /// Set once the bear has reared up in bearattack, so that a later death plays the two-legged
  /// animation.
  /// </summary>
  public static bool hit;
    public GameObject red;
    //player;
 public GameObject PlayerGun;
    /// <summary>
    /// Lets OnTriggerStay start waittokill only once for this bear, because nothing resets it.
    /// </summary>
    private bool stop;
    IEnumerator waittokill;
       /// <summary>
       /// True only for the 1.5 s of waittokillplayer after the player is hidden, while Update
       /// turns the player's root toward StartRot.
       /// </summary>
       bool DIEE;


    // Use this for initialization
    void Start()
    {

        stop = false;
        waittokill = waittokillplayer();
        deadrespawn = false;
      
      PlayerGun = GameObject.Find("Player");
      hit = false;
        red = GameObject.Find("RED");
         
      Player = GameObject.Find("Player");//player
        beardeath = false;
      move = StateMoveBear.s_walk;
      
      anim = GetComponent<Animation>();
      agentbear = GetComponent<NavMeshAgent>();
      
            // Random.Range with int bounds excludes the maximum, so i is 1 or 2 and k below is 3
            // or 4, which picks path2/point1 or point2 and then point3 or point4.
            i=Random.Range(1,3);
             destination = GameObject.Find("path2/point"+i);
    
        k = Random.Range(3,5);
        destination1 = GameObject.Find("path2/point"+k);

        StartRot = PlayerGun.transform.root.transform.rotation * Quaternion.Euler(-90, 0, 0); // current rotation plus an offset

        
    }
   
 
    // Update is called once per frame
    void Update()
    {
       //logic 
      switch (move)
    {
    case StateMoveBear.s_walk:
                        if (!beardeath)
                        {
                            agentbear.speed = 2;
                            anim.Play("walk");
                            this.GetComponent<NavMeshAgent>().SetDestination(destination.transform.position);
                            // A new wait1secbear starts on every frame spent in s_walk, so several
                            // can be waiting at once. Each one re-checks the distance and the
                            // state after its delay.
                            StartCoroutine(wait1secbear());


                        }
    break;
        case StateMoveBear.s_idle_01:
                        if (!beardeath)
                        {                   
                        anim.Play("idle4Legs");
                        move = StateMoveBear.s_walk; 
                        }
        break;
    case StateMoveBear.s_death: 
       if(!deadrespawn)   {        
                        anim.Stop();
                        if (hit)
                        {
                            anim.Play("2LegsDeath");
                        }
                        else { anim.Play("4LegsDeath"); }
                        // This is counted once per death because move leaves s_death on the same
                        // frame. gun12.kill is the score that Leaderboardshow reports.
                        gun12.kill++;
                        GetComponent<NavMeshAgent>().Stop();
                        beardeath = true;
                        reachpoint = false;
                        move = StateMoveBear.s_none;
                        gameObject.tag = "DEAD";}
        break;
        case StateMoveBear.s_walk1:
                        if (!beardeath)
                        {
     
                  StartCoroutine(wait2bear());
        
                        }
        break;
       case StateMoveBear.s_idle_02:
            if(!beardeath)
                        {
          
            StartCoroutine(waitstartbear());
        
            }
        break;
        case StateMoveBear.s_run:
            if(!beardeath)
            {     
                    anim.Play("run");
                    agentbear.speed = 10;
                    agentbear.SetDestination(Player.transform.position);
              
              move = StateMoveBear.s_none;    
            }
        break;
    }
           if (DIEE)
        {
            // Lerp with t = deltaTime * 4 closes a fixed share of the remaining angle each frame.
            // At 60 fps, t is about 0.067, so roughly 6.7% per frame.
            PlayerGun.transform.root.transform.rotation = Quaternion.Lerp(PlayerGun.transform.root.transform.rotation, StartRot, Time.deltaTime * 4f);
          



        }
    }
   
   public IEnumerator waitstartbear()
    {
        yield return new WaitForSeconds(5);

                  if (!beardeath && (GetComponent<NavMeshAgent>().remainingDistance < 0.2) && move == StateMoveBear.s_idle_02)
                  {
                      anim.Play("idle4Legs");
                  }
        move = StateMoveBear.s_walk1;
    }
    public IEnumerator wait1secbear()
    {
        if (!beardeath && (!reachpoint))
        {

                      yield return new WaitForSeconds(1);
                        // An arrival counts only when the agent is within 0.2 units and the bear
                        // is still walking.
                        if ((GetComponent<NavMeshAgent>().remainingDistance < 0.2) && move == StateMoveBear.s_walk)
                        {
                        BearRun.runbear1 = false;
                            anim.Play("idle4Legs");
                             reachpoint=true;
                             move = StateMoveBear.s_walk1;
                        } 
         }
    }
    public IEnumerator wait2bear()
    {

        yield return new WaitForSeconds(5);

                        if (!beardeath && (reachpoint))
                        { 
                           
                          // A bullet through BearRun's trigger sets runbear1, and while it is set
                          // the bear does not walk on. wait1secbear clears it on the next arrival.
                          if (!BearRun.runbear1)
                            {
                            anim.Play("walk");
                                agentbear.SetDestination(destination1.transform.position);
                                

                        if ((agentbear.remainingDistance < 0.2))
                                 {
                            reachpoint = false;
                        }
                            }
                        }
    }
    public IEnumerator bearattack()
    {
        if (!deadrespawn)
        {   hit = true;
        // Leaves the walk and charge states, so Update does not replay the walk over the attack.
        move = StateMoveBear.s_none;
        agentbear.Stop();
        anim.Play("4LegsTo2Legs");
      
            // Direction 1 is the Y axis, so the capsule stands upright for the two-legged pose.
            GetComponent<CapsuleCollider>().direction = 1;
        transform.LookAt(Player.transform.position);
           
        }
        yield return new WaitForSeconds(1);
        if (!deadrespawn)
        { 
        
        transform.LookAt(Player.transform.position);
        
        anim.Play("2LegsClawsAttackL");
        }
    


    }

      private IEnumerator waittokillplayer()
    {
        
        yield return new WaitForSeconds(3);
       DIEE = true;
       
       
        // Player and PlayerGun are both found by the name "Player", so this hides the same object
        // whose gun12 is used below.
        Player.SetActive(false);

        anim.Play("idle2Legs");
        yield return new WaitForSeconds(1.5f);
        DIEE = false;
        if (!deadrespawn)
        { 
        PlayerGun.GetComponent<gun12>().ZoomIn();
        StartCoroutine(PlayerGun.GetComponent<gun12>().waituntilend());
        PlayerGun.GetComponent<gun12>().PlayerDie = true;
    }
     }

     void OnTriggerStay(Collider other)
    { 
         if (other.gameObject.tag == "MainCamera" && !deadrespawn)
        {
            
            if (!stop) {
            // The stored enumerator is started here rather than a fresh one, so the StopCoroutine
            // call below cancels this same run.
            StartCoroutine(waittokill);
            stop = true;
            }
            red.GetComponent<SpriteRenderer>().enabled = true;

        }
        else if (other.gameObject.tag == "MainCamera")
        {
            // The camera staying in a dead bear's trigger pauses the kill timer and hides the
            // overlay.
            StopCoroutine(waittokill);
            red.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Bullet" && !beardeath)
        {
            move = StateMoveBear.s_death;
           
        }
        if (other.gameObject.tag == "MainCamera" && !deadrespawn)
        {
           
            StartCoroutine(bearattack());

        }


    }
}
