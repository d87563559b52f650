// Stand-in for the Google Play Games sign-in and leaderboard service (not available here): logs the request.
using UnityEngine;

public class GPSManager
{
    public static GPSManager Instance { get; } = new GPSManager();

    public void AuthenticateAndShowLeaderBoard() { Debug.Log("[GPS] AuthenticateAndShowLeaderBoard"); }
}
