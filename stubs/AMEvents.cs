// Stand-in for the ad SDK's events: delegates that the host raises for a banner click and an
// interstitial impression.
using System;

namespace AMAnalytics
{
  public static class AMEvents
  {
    public static class Ad
    {
      public static class Banner
      {
        public static Action Click;
      }

      public static class Interstitial
      {
        public static Action Impression;
      }
    }
  }
}
