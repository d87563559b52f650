/*
 * Checks the start scene: the managers and their service start-up, the loading screen's light and
 * full views, and the move to the menu.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartSceneStartsThePersistentManagersAndTheLoadingScreen()
    {
        Assert.True(Find("Managers").activeSelf);
        Assert.True(Logged("[OpenIAB] init"));
        Assert.True(Logged("[OneSignal] Init"));
        Assert.NotNull(Find("Loading"));
    }

    [Fact]
    public void ShowLightSpinsTheLightShowFullShowsAndHideLightHides()
    {
        Do("tap Loading ShowLight", "wait 0.5", "tap Loading ShowFull");
        Assert.NotNull(Find("Full"));
        // 17 frames at half a turn a second
        Assert.InRange(Find("Spinner").transform.eulerAngles.z, 101, 103);
        Do("tap Loading HideLight");
        Assert.Null(Find("Light"));
    }

    [Fact]
    public void GotoMenuLoadsTheMenuAndKeepsTheManagers()
    {
        ToMenu();
        Assert.NotNull(Find("Menu"));
        // The loading screen goes with the old scene, while Managers survives the load.
        Assert.Null(Find("Loading"));
        Assert.NotNull(Find("Managers"));
    }

    [Fact]
    public void OnClickSkipLogsTheUnknownCoroutineAndStays()
    {
        Do("tap Loading OnClickSkip", "wait 0.2");
        // The skip button only logs a failed coroutine start, and the loading screen stays.
        Assert.True(Logged("Error: Coroutine 'LwAMSg==' couldn't be started!"));
        Assert.NotNull(Find("Loading"));
    }
}
