// Stand-in for the Immersv ad service (Immersv), written for this project: no ad is fetched; a
// loaded ad is ready at once, and playing it is a printed line.
using System;

namespace Immersv
{
    public static class ImmersvSDK
    {
        public static event Action OnInitSuccess;
        public static readonly AdService Ads = new AdService();

        public static void Init(string applicationId)
        {
            if (OnInitSuccess != null) OnInitSuccess();
        }
    }

    public class AdService
    {
        public event Action OnAdReady;
        public event Action<AdResult> OnAdComplete;
        string placement;

        public void LoadAd(string placementId)
        {
            placement = placementId;
            if (OnAdReady != null) OnAdReady();
        }

        public void StartAd()
        {
            Console.WriteLine("Ad " + placement + " playing");
            if (OnAdComplete != null) OnAdComplete(new AdResult { BillableCriteriaMet = true });
        }
    }

    public class AdResult
    {
        public bool BillableCriteriaMet;
    }
}
