using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Access to one loaded custom native template ad. Valid asset keys come from
    /// GetAvailableAssetNames.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Gets the ID for the corresponding ad format.
        string GetTemplateId();

        // Gets the byte data for an image asset as the default scale.
        byte[] GetImageByteArray(string key);

        // Gets all the asset names in an array.
        List<string> GetAvailableAssetNames();

        // Gets the text value for the given key.
        string GetText(string key);

        // Performs a click on specified custom click asset.
        void PerformClick(string assetName);

        // Records an impression.
        void RecordImpression();
    }
}
