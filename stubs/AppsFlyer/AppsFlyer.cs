// Stand-in for the AppsFlyer install tracker (not available here): logs what it is asked.
using UnityEngine;

public static class AppsFlyer
{
    public static void setAppsFlyerKey(string key) { Debug.Log("[AppsFlyer] setAppsFlyerKey " + key); }
    public static void setAppID(string appId) { Debug.Log("[AppsFlyer] setAppID " + appId); }
    public static void setCollectIMEI(bool collect) { Debug.Log("[AppsFlyer] setCollectIMEI " + collect); }
    public static void setCollectAndroidID(bool collect) { Debug.Log("[AppsFlyer] setCollectAndroidID " + collect); }
    public static void trackAppLaunch() { Debug.Log("[AppsFlyer] trackAppLaunch"); }
}
