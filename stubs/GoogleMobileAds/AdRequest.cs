// Stand-in for the Google Mobile Ads SDK: an ad request. With no ad server here it carries
// nothing; it is made with `new AdRequest.Builder().Build()`.
namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
