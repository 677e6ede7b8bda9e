// Stand-ins for billing, unpaid unless a test sets Paid, and the ad network.
public static class Billing
{
    public static bool Paid;

    public static bool Buy(string productId) => Paid;
}

public static class AdNetwork
{
    public static void ShowInterstitial() => UnityEngine.Debug.Log("Ad shown: interstitial");
}
