// Stand-in for the Google Mobile Ads plugin: the banner size and ad request types, with no ad service behind them.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
