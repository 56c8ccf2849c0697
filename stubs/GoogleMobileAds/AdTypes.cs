// Stand-in for the Google Mobile Ads SDK: the types the ad client interfaces in
// src/GoogleMobileAds/Common name. Nothing reads AdSize or CustomNativeEventArgs.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
