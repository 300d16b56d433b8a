/*
 * Places one deer, bear, boar and fox at start, each at a random point whose name is SPAWN
 * followed by a number.
 */
using UnityEngine;

public class Spawn : MonoBehaviour
{
    public GameObject deer;
    public GameObject bear;
    public GameObject boar;
    public GameObject fox;
    public GameObject spawn;
    public GameObject spawn1;
    int i;
    int k;
    int j;
    int m;
    // Use this for initialization
    void Start()
    {
         
        i=Random.Range(1,3);
        spawn=GameObject.Find(("SPAWN"+i));
        
        Instantiate(deer, spawn.transform.position, Quaternion.identity);
        k = Random.Range(3, 5);
        spawn1 = GameObject.Find(("SPAWN" + k));
        Instantiate(bear, spawn1.transform.position, Quaternion.identity);
        j = Random.Range(5, 7);
        spawn1 = GameObject.Find(("SPAWN" + j));
        Instantiate(boar, spawn1.transform.position, Quaternion.identity);
        // Int bounds exclude the maximum, so this can only return 6 and the fox always appears at
        // SPAWN6. The deer gets 1 or 2, the bear 3 or 4 and the boar 5 or 6.
        m = Random.Range(6, 7);
        spawn1 = GameObject.Find(("SPAWN" + m));
        Instantiate(fox, spawn1.transform.position, Quaternion.identity);

    }
   
    // Update is called once per frame
    void Update()
    {
       

    }
}
