using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ad placement named by title data AdsMain.
/// </summary>
public class QuabeLorAdsHelperUnityAds : MonoBehaviour
{
    public static QuabeLorAdsHelperUnityAds instance;

    private void Awake()
    {
        instance = this;
    }

    public void ShowAd()
    {
        Advertisement.Show(QuabeLorAPIServer.instance.SettingGame.AdsMain);
    }
}
