using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface for AdLoader client, which receives ad loader events.
    ///
    /// The purpose of this interface is to hide wrapped native ad loader object from the user.
    /// </summary>
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Event that gets fired when a request for an ad has failed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Event that gets fired when a request for a custom native template ad has been loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Starts a request for a new ad.
        /// </summary>
        /// <param name="request">AdRequest object.</param>
        void LoadAd(AdRequest request);
    }
}
