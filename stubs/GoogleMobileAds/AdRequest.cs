// Stand-in for the ads plugin's AdRequest and AdSize: a request with no targeting, and a size that is only named.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }
}
