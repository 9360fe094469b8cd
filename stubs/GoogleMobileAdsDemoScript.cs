// Stand-in for the ad plugin's script (GoogleMobileAdsDemoScript): no ad network; an interstitial
// is a printed line.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitial()
    {
        Debug.Log("interstitial ad shown");
    }
}
