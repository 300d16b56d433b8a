// Stand-in for an ads SDK's example component (SDKExample), written for this project: it only
// records that it was prepared.
using UnityEngine;

public class SDKExample : MonoBehaviour
{
    public static SDKExample Instanse;
    public bool prepared;

    public SDKExample()
    {
        Instanse = this;
    }

    public void PrepareSDK()
    {
        prepared = true;
    }
}
