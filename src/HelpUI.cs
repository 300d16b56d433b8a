/*
 * Shows a zoom hint for 6 s at start, then reacts to gun12.crossed. While it is true, the zoom
 * hint is hidden and Shoot runs a shoot hint and then an out hint, each for 6 s. Whenever crossed
 * is false, both of those hints are hidden. At the end of the sequence, the component removes
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HelpUI : MonoBehaviour
{
    public GameObject zoomimage;
    public GameObject shootimage;
    public GameObject outimage;

    bool shoot;
    // Use this for initialization
    void Start()
    {
      
        StartCoroutine(Zoom());
        SDKExample.Instanse.PrepareSDK();
    }

    // Update is called once per frame
    void Update()
    {
        if (gun12.crossed)
        {
            zoomimage.SetActive(false);
            // shoot becomes true only 7 s into Shoot, so a new Shoot starts on each crossed frame
            // until then.
            if (!shoot)
            {
                StartCoroutine(Shoot());
            }
        }
       if (!gun12.crossed) {
            shootimage.SetActive(false);
            outimage.SetActive(false);
        }
          
    }
    IEnumerator Zoom()
    {
        zoomimage.SetActive(true);
        yield return new WaitForSeconds(6);
        zoomimage.SetActive(false);
    }
    IEnumerator Shoot()
    {
        yield return new WaitForSeconds(1);
        shootimage.SetActive(true);
        yield return new WaitForSeconds(6);
        shootimage.SetActive(false);
        shoot = true;
        yield return new WaitForSeconds(1);
        outimage.SetActive(true);
        yield return new WaitForSeconds(6);
        outimage.SetActive(false);
        Destroy(this);
    }
 
}
