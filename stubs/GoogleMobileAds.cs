// Stand-in for the mobile ad plug-in's namespace: only the ad position enum that adInitialize uses.
namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }
}
