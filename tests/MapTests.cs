/*
 * Drives the world map and level list through taps, then checks sprites, positions, labels and
 * saved prefs. Map writes unlock progress into PlayerPrefs once the menu is up, then enters the
 * map. OpenWorld taps a world and waits for its slide. Every test calls Map before OpenWorld.
 */
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    const string Open = "CAcYQA0qAgIaAEI=", Locked = "CAcYQA0qAgIaAEI+CBkGBQ==";

    /// <summary>
    /// The unlocked count is stored per world, so Map(2, 2, 3) writes unlocked2 = 3 and leaves
    /// every other world's key unset.
    /// </summary>
    static void Map(int maxWorld = 1, int world = 1, int unlocked = 1)
    {
        ToMenu();
        // Written after ToMenu, whose first launch stores the starting maxWorld of 1.
        PlayerPrefs.SetInt("maxWorld", maxWorld);
        PlayerPrefs.SetInt("unlocked" + world, unlocked);
        Do("tap Menu OnClickPlay");
    }

    static void OpenWorld(int world)
    {
        Do("tap World" + world + " OnClick", "wait 1");
    }

    [Theory]
    [InlineData(2, 3, "CAcYQA0qAwYcOkoIFxcHAhEq3")]
    [InlineData(5, 5, "world5")]
    public void WorldsAboveTheMaximumAreGreyedAndLockedWorldsNeverOpen(int maxWorld, int world, string sprite)
    {
        // Only unlocked1 is written, so in the second row world 5 is within the maximum and keeps
        // its normal sprite, yet has no progress and still must not open.
        Map(maxWorld);
        Assert.Equal(sprite, Sprite("World" + world));
        Assert.Equal("world2", Sprite("World2"));
        Assert.Equal("world5", Sprite("World5"));
        OpenWorld(world);
        Assert.Null(Find("LevelGroup"));
    }

    [Fact]
    public void AnOpenWorldShowsItsLevelsAndNameScrolledToItsLastUnlockedLevel()
    {
        Map(2, 2, 3);
        Assert.Equal(199f / 255f, Child("World3/Name").GetComponent<UILabel>().color.r, 3);
        OpenWorld(2);
        // With three levels unlocked, the grid is expected at x = -400 and the world group is
        // expected 1000 units higher.
        Assert.Equal(Vector3.zero, Find("LevelGroup").transform.localPosition);
        Assert.Equal(1000, Find("WorldGroup").transform.localPosition.y);
        Assert.Equal("World 2", Label("LevelGroup/WorldName"));
        Assert.Equal(-400, Find("Grid").transform.localPosition.x);
    }

    [Fact]
    public void LevelItemsShowNumberSavedScoreAndLock()
    {
        PlayerPrefs.SetInt("score2-1", 55);
        Map(2, 2, 2);
        // the list, first shown for world 1, refreshes for world 2
        OpenWorld(1);
        Do("tap Map OnClickBack", "wait 1");
        OpenWorld(2);
        Assert.Equal("55", Label("Level1/Score"));
        Assert.Equal("3", Label("Level3/Number"));
        // With unlocked2 = 2, level 2 is the last open item and level 3 the first locked one.
        Assert.Equal(Open, Sprite("Level2"));
        Assert.Equal(Locked, Sprite("Level3"));
    }

    [Theory]
    [InlineData(3, "CAcYQA0qAgIaAEI+BhkWHSsZHQYY")]
    [InlineData(4, "CAcYQA0qAgIaAEI+BhkWHQ==")]
    public void BossLevelsHaveTheirOwnSprites(int unlocked, string sprite)
    {
        Map(1, 1, unlocked);
        OpenWorld(1);
        Assert.Equal(sprite, Sprite("Level4"));
    }

    [Fact]
    public void ALockedLevelIgnoresTaps()
    {
        Map();
        OpenWorld(1);
        Do("tap Level2 OnClick");
        Assert.False(PlayerPrefs.HasKey("curLevel"));
        Assert.NotNull(Find("Map"));
    }

    [Fact]
    public void AnOpenLevelSavesWorldAndLevelAndStartsIt()
    {
        Map(2, 2, 3);
        OpenWorld(2);
        Do("tap Level3 OnClick");
        Assert.Equal(2, PlayerPrefs.GetInt("curWorld"));
        Assert.Equal(3, PlayerPrefs.GetInt("curLevel"));
        Assert.NotNull(Find("GameManager"));
    }

    [Fact]
    public void AScrollStopOnAWorldLightsItsDotAndMarksIt()
    {
        Map();
        Assert.NotNull(Find("Dot1"));
        Do("drag WorldScroll -2000");
        Assert.Null(Find("Dot1"));
        Assert.NotNull(Find("Dot3"));
        Assert.Equal("World3", Find("EffectBack").transform.parent.name);
    }

    [Fact]
    public void BackLeavesTheLevelListAfterItsSlideThenTheWorldsForTheMenu()
    {
        Map(1, 1, 3);
        OpenWorld(1);
        // The second tap comes while the slide out of the level list is still running, and it must
        // not leave the map.
        Do("tap Map OnClickBack", "tap Map OnClickBack");
        Assert.NotNull(Find("Map"));
        Do("wait 1");
        Assert.Null(Find("LevelGroup"));
        Assert.Equal(Vector3.zero, Find("WorldGroup").transform.localPosition);
        Assert.Equal(0, Child("Map/LevelGroup/LevelScroll/Grid").transform.localPosition.x);
        Do("tap Map OnClickBack");
        Assert.NotNull(Find("Menu"));
    }
}
