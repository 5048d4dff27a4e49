// Stand-in for Unity Ads: showing an ad prints the placement shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) { Host.Out.WriteLine($"(ad {placementId})"); }
    }
}
