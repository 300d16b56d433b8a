using UnityEngine;

/// <summary>
/// Trigger zone around the boar. A bullet through it starts the flee.
/// </summary>
public class BoarRun : MonoBehaviour
{
    public GameObject runobj;
    public static bool runboar1;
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
        // Unlike BearRun, this component is kept, so it can trigger on every shot.
        if (other.gameObject.tag == "Bullet" && !BoarAnimation.deadrespawnboar)
        {
            
            runboar1 = true;
            BoarAnimation.move = StateMoveBoar.s_run;
           
        }
    }
}
