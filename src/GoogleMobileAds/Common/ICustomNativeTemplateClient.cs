using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are looked up by name. GetAvailableAssetNames lists the keys that GetImageByteArray,
    /// GetText and PerformClick accept, and the template ID identifies which custom template this
    /// ad uses.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Returns the ID for the custom native ad template. 
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Returns the image byte array corresponding to the given asset name.
        /// </summary>
        /// <param name="key">Asset name</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Retrieves the available asset names from the custom native template ad.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Returns the string corresponding to the given asset name.
        /// </summary>
        /// <param name="key">Asset name</param>
        string GetText(string key);

        /// <summary>
        /// Performs a click on the Native Custom Template ad with the specified asset name.
        /// </summary>
        /// <param name="assetName">Asset name.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records an impression on the Native Custom Template Ad.
        /// </summary>
        void RecordImpression();
    }
}
