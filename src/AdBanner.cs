using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Sits on the object named AD: makes and loads a banner at the bottom of the screen, which
/// HidBunner and LoadScene hide and show through ins.
/// </summary>
public class AdBanner : MonoBehaviour
{
    public static AdBanner ins;
    public string adUnitId;

    private BannerView bannerView;

    private void Awake()
    {
        ins = this;
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    public void HideBanner()
    {
        bannerView.Hide();
    }

    public void ShowBanner()
    {
        bannerView.Show();
    }
}
