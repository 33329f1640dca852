// Empty stand-ins for the ad service's types that IBannerClient's signatures name; the ad service is
// not rebuilt and nothing in the game calls it.
namespace GoogleMobileAds.Api
{
    public class AdSize { }

    public class AdRequest { }

    public class AdFailedToLoadEventArgs : System.EventArgs { }
}
