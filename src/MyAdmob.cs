/*
 * Initialises the admob plugin with banner and interstitial unit ids and preloads an interstitial,
 * which Player shows on final death.
 */
using UnityEngine;
using admob;

public class MyAdmob : MonoBehaviour {
    public Admob ad;

    string bannerId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    string interstitialId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    void Start()
    {
        Admob.Instance().initAdmob(bannerId, interstitialId);
        Admob.Instance().loadInterstitial();
    }
}
