/*
 * Places the five cube prefabs on the first frame, each at a different point drawn at random from
 * GameObject1 to GameObject13.
 */
using System.Collections.Generic;
using UnityEngine;

public class cubespawn : MonoBehaviour
{
    GameObject spawnpoint;
    List<GameObject> cubes =new List<GameObject>();
    public GameObject cube1;
    public GameObject cube2;
    public GameObject cube3;
    public GameObject cube4;
    public GameObject cube5;
    public GameObject cube;
  int i;

    List<int> pointnumbers;
    void Start()
    {
        pointnumbers = new List<int> {1,2,3,4,5,6,7,8,9,10,11,12,13};
        cubes.Add(cube1);
        cubes.Add(cube2);
        cubes.Add(cube3);
        cubes.Add(cube4);
        cubes.Add(cube5);
    }

    void Update()
    {
        // All five placements happen in the first Update. i then stays at 5, so later frames skip
        // the loop.
        while (i < 5)
        {
            cube = cubes[i];
            int a = UnityEngine.Random.Range(0, pointnumbers.Count);
            spawnpoint = GameObject.Find("GameObject" + pointnumbers[a]);
            // Removing the drawn number keeps points distinct. For example, with 13 numbers a = 4
            // picks GameObject5, and the next draw is from the remaining 12.
            pointnumbers.RemoveAt(a);
            Instantiate(cube, spawnpoint.transform.position, Quaternion.identity);
            i++;

        }
     

    }
    
}
