using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Keeps the rewarded video that AdMoveControl shows; one instance lives across scenes, and ins and
/// rewardBasedVideo are set in Awake, before any Start.
/// </summary>
public class AdMove : MonoBehaviour
{
    public static AdMove ins;
    public RewardBasedVideoAd rewardBasedVideo;
    public string adUnitId;

    private void Awake()
    {
        if (ins == null)
        {
            ins = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (ins != this)
        {
            Destroy(gameObject);
            return;
        }

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        RequestRewardedVideo();
    }

    public void RequestRewardedVideo()
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), adUnitId);
    }
}
