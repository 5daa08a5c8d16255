// Stand-in for Google Mobile Ads' AdSize and AdRequest (the plug-in is not here), which the client
// interfaces in src/GoogleMobileAds/Common name; nothing of them is called.
namespace GoogleMobileAds.Api {
	public class AdSize { }

	public class AdRequest { }
}
