// Stand-in for Google Mobile Ads: a banner that only remembers whether it is shown; no ad is ever served.
namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public bool shown;
		public void Show() { shown = true; }
		public void Hide() { shown = false; }
	}
	public class AdRequest
	{
		public class Builder { public AdRequest Build() { return new AdRequest(); } }
	}
}
