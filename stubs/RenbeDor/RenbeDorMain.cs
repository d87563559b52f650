// Stand-in for the RenbeDor Facebook wrapper's entry point (not available here): logs the sign-in request.
using UnityEngine;

public class RenbeDorMain
{
    public static RenbeDorMain Instance { get; } = new RenbeDorMain();

    public void Init() { Debug.Log("[RenbeDor] Init"); }
}
