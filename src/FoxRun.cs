using UnityEngine;

/// <summary>
/// Trigger zone around the fox. A bullet through it starts the flee.
/// </summary>
public class FoxRun : MonoBehaviour
{

    public GameObject runobj;
    public static bool runfox1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        // Ignored while a dead fox waits for respawn.
        if (other.gameObject.tag == "Bullet" && !FoxAnimation.deadrespawnfox)
        {
            runfox1 = true;
            FoxAnimation.move = StateMoveFox.s_run;
           
        }
    }
}
