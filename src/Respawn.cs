/*
 * Replaces dead animals, and also any Enemy-tagged animal that enters its trigger. Update polls
 * each species' static death flag, sets that species' respawn flag so its scripts stop reacting,
 * starts spawnwait and clears the death flag. After 3 s, spawnwait collects the objects tagged
 * DEAD and destroys each one whose name holds a known species. It then spawns a new one of that
 * kind at a random spawn point and clears the matching respawn flag. Instantiate appends "(Clone)"
 * to names, so the Contains checks still match spawned copies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Respawn : MonoBehaviour
{
    public GameObject enemy;
    public GameObject enemypre;
    public GameObject spawn;
    public GameObject bulletbox;
    public GameObject bulspawn;
    public GameObject stag;
    public GameObject bear;
    public GameObject boar;
    public GameObject fox;
    public GameObject mallard;
    bool dead;
    string deadname;
    int i;
    int bulspapoint;
    GameObject[] deadanimales;
    // Use this for initialization
    void Start(){
   
    }

    // Update is called once per frame
    void Update(){
        if (BearAnimation.beardeath)
        {
           
            deadname = "BEAR(Clone)";
            BearAnimation.deadrespawn = true;
            StartCoroutine(spawnwait());
           // Clearing the flag on the same frame starts only one spawnwait per death. deadrespawn
           // stays set until that coroutine reaches the body.
           BearAnimation.beardeath = false;
        }


        if (DeerAnimation.death)
        {
            deadname = "STAG(Clone)";
            DeerAnimation.deadrespawndeer = true;
            StartCoroutine(spawnwait());
            DeerAnimation.death  = false;
        }
        if (BoarAnimation.deathboar)
        {
            deadname = "BOAR(Clone)";
            BoarAnimation.deadrespawnboar = true;
            StartCoroutine(spawnwait());
            BoarAnimation.deathboar = false;
        }

        if (FoxAnimation.deathfox)
        {
            deadname = "FOX(Clone)";
            FoxAnimation.deadrespawnfox = true;
            StartCoroutine(spawnwait());
            FoxAnimation.deathfox = false;

        }
        if (MallardAnimation.deathmallard)
        {
            deadname = "Mallard(Clone)";
            StartCoroutine(spawnwait());
            MallardAnimation.deathmallard = false;
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy" && !dead)
        {
            
            Debug.Log(enemy);
            // Destroy takes effect at the end of the frame, so the name checks below can still
            // read it.
            Destroy(other.gameObject);
            // The int bounds exclude 7, so this picks SPAWN1 to SPAWN6.
            i = Random.Range(1, 7);
            spawn = GameObject.Find(("SPAWN"+i));
            if (other.gameObject.name.Contains("STAG"))
            {
                Instantiate(stag, spawn.transform.position, Quaternion.identity);
            }
            if (other.gameObject.name.Contains("BEAR"))
            {
                Instantiate(bear, spawn.transform.position, Quaternion.identity);
            }
            if (other.gameObject.name.Contains("BOAR"))
            {
                Instantiate(boar, spawn.transform.position, Quaternion.identity);
            }

            if (other.gameObject.name.Contains("FOX"))
                {
                Instantiate(fox, spawn.transform.position, Quaternion.identity);
                }
        }
    }
    IEnumerator spawnwait()
    {
        yield return new WaitForSeconds(3);
        // Each run handles every body tagged DEAD at that moment, so if two animals die within 3 s
        // the first run can replace both.
        deadanimales = GameObject.FindGameObjectsWithTag("DEAD");
        for (int j = 0; j < deadanimales.Length; j++)
        {
            if (deadanimales[j].name.Contains("STAG"))
            {
                DeerAnimation.deadrespawndeer = false;
                i = Random.Range(1, 7);
                spawn = GameObject.Find(("SPAWN" + i));
                Destroy(deadanimales[j]);
                Instantiate(stag, spawn.transform.position, Quaternion.identity);
            }
            if (deadanimales[j].name.Contains("BEAR"))
            {
                BearAnimation.deadrespawn = false;
                i = Random.Range(1, 7);
                spawn = GameObject.Find(("SPAWN" + i));
                Destroy(deadanimales[j]);
                Instantiate(bear, spawn.transform.position, Quaternion.identity);
            }
            if (deadanimales[j].name.Contains("BOAR"))
            {
                BoarAnimation.deadrespawnboar = false;
                i = Random.Range(1, 7);
                spawn = GameObject.Find(("SPAWN" + i));
                Destroy(deadanimales[j]);
                Instantiate(boar, spawn.transform.position, Quaternion.identity);
            }
            if (deadanimales[j].name.Contains("FOX"))
            {
                FoxAnimation.deadrespawnfox = false;
                i = Random.Range(1, 7);
                spawn = GameObject.Find(("SPAWN" + i));
                Destroy(deadanimales[j]);
                Instantiate(fox, spawn.transform.position, Quaternion.identity);
            }
            if (deadanimales[j].name.Contains("Mallard"))
            {
                FoxAnimation.deadrespawnfox = false;
                // Range(1, 3) gives 1 or 2, so mallards use only SPAWNMALLARD1 or SPAWNMALLARD2.
                i = Random.Range(1, 3);
                spawn = GameObject.Find(("SPAWNMALLARD" + i));
                Destroy(deadanimales[j]);
                Instantiate(mallard, spawn.transform.position, Quaternion.identity);
            }

        }
    }
   }
