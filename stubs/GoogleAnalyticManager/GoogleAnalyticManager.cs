// Stand-in for the Google Analytics service (not available here): logs each screen and event.
using Rooster;
using UnityEngine;

public class GoogleAnalyticManager
{
    public static GoogleAnalyticManager Instance { get; } = new GoogleAnalyticManager();

    public void Init() { Debug.Log("[Analytics] Init"); }
    public void LogScreen(string screen) { Debug.Log("[Analytics] screen " + screen); }
    public void ReportEvent(EventCategory category, string text) { Debug.Log("[Analytics] " + category + ": " + text); }
}
