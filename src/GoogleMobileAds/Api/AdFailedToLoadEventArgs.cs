using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines event arguments for event that occurs when an <a
    /// href="http://developers.google.com/admob/unity/reference/
    /// GoogleMobileAds.Api.Ad">Ad</a> fails to load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the reason for the ad failing to load.
        /// </summary>
        /// <value>The message.</value>
        public String Message { get; set; }
    }
}
