// Stand-ins for the game's plug-ins: OpenIAB in-app billing (always answers unpaid), Google Mobile
// Ads (the script on GoogleMobileAdsObj) and Google Analytics. Each prints what it did.
using UnityEngine;

public class OpenIABTest : MonoBehaviour {

    public void CallkAirstrike_10() { Purchase("airstrike_10"); }
    public void CallkAirstrike_25() { Purchase("airstrike_25"); }
    public void CallkAirstrike_50() { Purchase("airstrike_50"); }

    /// <summary>Billing here never takes a payment, so nothing is granted.</summary>
    void Purchase(string sku) { Debug.Log("billing: " + sku + " not paid, nothing granted"); }
}

public class GoogleMobileAdsScript : MonoBehaviour {

    public void ShowInterstitial() { Debug.Log("ads: interstitial shown"); }
}

public class GoogleAnalyticsV3 : MonoBehaviour {

    public void LogScreen(string title) { Debug.Log("analytics: screen " + title); }
}
