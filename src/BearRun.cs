using UnityEngine;

/// <summary>
/// Trigger zone around the bear. A bullet hitting it makes the bear charge the player.
/// </summary>
public class BearRun : MonoBehaviour
{
    public GameObject runobjbear;
    public static bool runbear1;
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
        if (other.gameObject.tag == "Bullet" && !BearAnimation.deadrespawn)
        {
            runbear1 = true;
            BearAnimation.move = StateMoveBear.s_run;
            // Removes only this component, so the charge can trigger once per zone.
            Destroy(this);

        }
    }
}
