using UnityEngine;

public class heyzapManager : MonoBehaviour
{
    /// <summary>
    /// Runs once when this object starts, so one ad per load.
    /// </summary>
    void Start ()
	{
        // Start the Heyzap SDK with your Application's Publisher ID
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        
        // Display an ad
        HZInterstitialAd.show ("default");
    }
}
