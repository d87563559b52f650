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
}
