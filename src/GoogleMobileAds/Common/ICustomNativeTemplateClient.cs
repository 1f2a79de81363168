/*
 * Contract for a platform-specific custom native ad, read by asset key, with click and impression
 * reporting.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
	    byte[] GetImageByteArray (string key);

	    List<string> GetAvailableAssetNames ();

	    string GetText (string key);

	    string GetTemplateId ();

		void PerformClick (string assetName);

		void RecordImpression ();
    }
}
