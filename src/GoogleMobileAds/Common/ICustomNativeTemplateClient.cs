using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client for containing custom native template and performing actions such as getting 
    /// its ID, key, etc.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template id.
        /// </summary>
        /// <returns>String of the template id.</returns>
        string GetTemplateId();

        /// <summary>
        /// Gets the image byte array asset.
        /// </summary>
        /// <returns>Byte array for the image.</returns>
        /// <param name="key">Resource key.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets all the available resource keys for the ad.
        /// The resource keys can be potentially anything based on which properties were set.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets string value associated with a certain resource key for 
        /// text assets only.
        /// </summary>
        /// <returns>String of the text, null if not text asset.</returns>
        /// <param name="key">Resource key.</param>
        string GetText(string key);

        /// <summary>
        /// Perform custom actions when assets are clicked. This happens when clickable assets
        /// are clicked inside the native view as well as the video view.
        /// </summary>
        /// <param name="assetName">Resource name of the asset clicked.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Record a single impression.
        /// </summary>
        void RecordImpression();
    }
}
