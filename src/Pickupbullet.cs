/*
 * A pickup that keeps facing the CardboardMain/Head transform. When a bullet enters its trigger,
 * it sets the static pickbullet flag, adds 6 rounds to the Player's gun12 and destroys itself.
 */
using UnityEngine;

public class Pickupbullet : MonoBehaviour
{
    public static bool pickbullet;
    public GameObject gunbullet;
    public Transform player;

    private GameObject head;
    // Use this for initialization
    void Start()
    {
        head = GameObject.Find("CardboardMain/Head");
        player = head.transform;
        gunbullet = GameObject.Find("CardboardMain/Head/Main Camera/Player");
    }
    

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(player);
    }
    void OnTriggerEnter(Collider other) {

        if (other.gameObject.tag == "Bullet")
        {
            Debug.Log("colission");
            pickbullet = true;
            gunbullet.GetComponent<gun12>().addbullets(6);
            Destroy(gameObject);
        }
    }
 }
