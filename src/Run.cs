using UnityEngine;

/// <summary>
/// Trigger zone around the deer. A bullet through it starts the flee.
/// </summary>
public class Run : MonoBehaviour
{
    public GameObject runobj;
    public static bool rundeer1;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    void OnTriggerEnter(Collider other) {
        // Ignored while a dead deer waits for respawn.
        if (other.gameObject.tag == "Bullet" && !DeerAnimation.deadrespawndeer)
        {
            rundeer1 = true;
            DeerAnimation.move = StateMove.s_run;
           
        }
    }
}
