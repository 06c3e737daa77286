/*
 * Forwards UI calls to hide or show the banner on the AdBanner singleton.
 */
using UnityEngine;

public class HidBunner : MonoBehaviour
{
    public void HideBanner()
    {
        AdBanner.ins.HideBanner();
    }

    public void ShowBunner()
    {
        AdBanner.ins.ShowBanner();
    }
}
