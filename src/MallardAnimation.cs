/*
 * Walks the mallard through the Path5 waypoints by setting its NavMeshAgent destination each frame
 * until it dies; Point triggers advance the target and a Bullet trigger kills it.
 */
using UnityEngine;

public class MallardAnimation : MonoBehaviour {

	GameObject Point;
	NavMeshAgent MallardAgent;
	Rigidbody MallardRigid;
	int i = 1;
	public static bool deathmallard;
	bool dead;
	void Start () 
	{
		Point = GameObject.Find("Path5/point1");
		MallardAgent = GetComponent<NavMeshAgent>();
		MallardRigid =GetComponent<Rigidbody>(); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(dead ==false)
         {
         	MallardAgent.destination = Point.transform.position;
         }

		
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Point")
		{
			i++;
			Point = GameObject.Find("Path5/point"+ i);
			GetComponent<Collider>().enabled = true;
			// After point10 the index resets to 0, so the next Point trigger makes it 1 and the
			// loop restarts at point1.
			if(i == 10)
			{
				i=0;
			}
		}
		
		// The !dead check stops a second bullet from counting another kill.
		if(other.gameObject.tag == "Bullet" && !dead)
		{
			gun12.kill +=1;
			dead = true;
			gameObject.tag = "DEAD";
			deathmallard= true;
			GetComponentInChildren<Animator>().Play("Dead");
			MallardAgent.enabled = false;
            MallardRigid.isKinematic =false; 
            MallardRigid.useGravity = true;
		}



	}
}
