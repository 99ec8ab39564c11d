// Plain stand-in for the ad service: it prints what the service would do. No ad network is reached.
using UnityEngine;

public class AdPlugin : MonoBehaviour
{
    public static AdPlugin Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ReloadNormalBanner()
    {
        Debug.Log("AdPlugin: normal banner reloaded");
    }

    public void ShowInterstitialBanner()
    {
        Debug.Log("AdPlugin: interstitial banner shown");
    }
}
