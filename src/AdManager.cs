using UnityEngine;

public class AdManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();

        // The SDK reports events to the GameObject with this name, so renaming the object stops
        // the callbacks.
        AppLovin.SetUnityAdListener(gameObject.name);

        // Load rewarded interstitial ad.
        AppLovin.LoadRewardedInterstitial();
    }

   
}
