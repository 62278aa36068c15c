// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): ADManager only declares a field of it.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}
}
