// Stand-in for the ad service: an interstitial for an ad unit id that loads at once; showing it
// prints "ad shown: UNIT_ID". No network, no ad.
using UnityEngine;

namespace Ads
{
    public class Interstitial
    {
        private readonly string adUnitId;
        private bool loaded;

        public Interstitial(string adUnitId) => this.adUnitId = adUnitId;

        public void Load() => loaded = true;

        public void Show()
        {
            if (loaded)
                Engine.Print("ad shown: " + adUnitId);
        }
    }
}
