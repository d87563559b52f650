// Stand-in for the Google+ share plugin (not available here): logs what it is asked.
using UnityEngine;

public static class GooglePlus2x
{
    public static void showGooglePlus(string id) { Debug.Log("[GooglePlus2x] showGooglePlus " + id); }
    public static void showGooglePlus() { Debug.Log("[GooglePlus2x] showGooglePlus"); }
}
