using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Gives access to one loaded template ad's assets by key. The keys for GetImageByteArray and
    /// GetText come from GetAvailableAssetNames, and PerformClick takes one of those asset names.
    /// Images come back as raw bytes, so the caller has to turn them into a texture.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Fetches the template id of the native template ad.
        /// </summary>
        /// <returns>The template id.</returns>
        string GetTemplateId();

        /// <summary>
        /// Fetches the image asset corresponding to the given key as a byte[] array.
        /// </summary>
        /// <param name="key">String Key to fetch the corresponding image asset.</param>
        /// <returns>A Byte[] array representation of an Image.</returns>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Fetches a Generic List containing all the available asset keys.
        /// </summary>
        /// <returns>List<string> Available Asset keys.</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Fetches the Text corresponding to the given key.
        /// </summary>
        /// <param name="key">String key to lookup asset string corresponding to Key.</param>
        /// <returns>Text corresponding to the given key/assetname.</returns>
        string GetText(string key);

        /// <summary>
        /// Performsclick for the given string.
        /// </summary>
        /// <param name="assetName">String representation of Asset click to be performed.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Records Impression corresponding to the native template ad.
        /// </summary>
        void RecordImpression();
    }
}
