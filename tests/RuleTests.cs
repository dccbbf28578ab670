// The rules, branches and error paths the jobs rest on, related cases grouped.
using System.Linq;
using Assets.Pixelation.Example.Scripts;
using Assets.Pixelation.Scripts;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Each test builds its own Game inside a using declaration, so it is disposed when the test ends;
/// the string argument is Played or Stage3 with extra "key value" lines appended.
/// </summary>
public class RuleTests
{
    /// <summary>Counts how often the cost digits dip to 0.3 alpha over two seconds.</summary>
    static int Blinks()
    {
        int dips = 0;
        // The low flag stays set from the first frame at or below 0.31 until alpha reaches 0.99
        // again, so a dip lasting several frames counts once.
        bool low = false;
        for (int i = 0; i < 120; i++)
        {
            Host.Frame();
            float a = O("NumsCost").transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().material.color.a;
            // Counts only the first low frame of each dip.
            if (a <= 0.31f && !low) dips++;
            low = a <= 0.31f || (low && a < 0.99f);
        }
        return dips;
    }

    [Fact]
    public void UpgradeCostsTenTimesUnboughtThenGrowsBySevenPercentPlusOne()
    {
        // Upgrade0 starts at level 20 and there is enough gold that the cost, not a lack of gold,
        // decides what is shown.
        using var g = new Game(2, Played + "tempGoldFloat 5000\nUpgrade0 20\n");
        // DigStation is tapped before each upgrade so that the upgrade list is open when that
        // entry is tapped.
        Host.Tap("DigStation");
        Host.Tap("Upgrade1");
        Assert.Equal("300", Digits("NumsCost"));
        // Upgrade1 is unbought, so its entry shows the lock and hides the level digits.
        Assert.True(O("Lock").activeSelf);
        Assert.False(O("NumsLevel").activeSelf);
        Host.Tap("DigStation");
        Host.Tap("Upgrade0");
        // Upgrade0 at level 20 is expected to cost 79.
        Assert.Equal("79", Digits("NumsCost"));
        Assert.False(O("Lock").activeSelf);
    }

    [Fact]
    public void TryUpgradeBlinksWhenTooPoorAndBuysOnceWhenTappedTwice()
    {
        using var g = new Game(2, Played + "Upgrade0 20\n");
        var stats = C<GoldenNumbers>("CurrentStats");
        Host.Tap("DigStation");
        Host.Tap("Upgrade0");
        // Gold is recorded before the failed purchase to check later that nothing was spent.
        float gold = stats.tempGoldFloat;
        Host.Tap("LevelUpButton");
        Assert.True(C<AudioSource>("DigDetail").isPlaying);
        // One failed tap gives two blinks; a second failed tap gives two more rather than carrying
        // on from the first.
        Assert.Equal(2, Blinks());
        Host.Tap("LevelUpButton");
        Assert.Equal(2, Blinks());
        Assert.Equal(20, stats.ArrayOfUpgrades[0]);
        // The level stays at 20 and gold can only have grown during the roughly four seconds of
        // blinking, by at most 125.
        Assert.InRange(stats.tempGoldFloat, gold, gold + 25 * 5);
        stats.tempGoldFloat = 1000;
        // One frame runs so the new gold total is in place before the double tap.
        Host.Frame();
        // Two taps in one call buy only one level: the level ends at 21 and gold stays between 880
        // and 970.
        Host.Tap("LevelUpButton", 2);
        Host.Wait(1);
        Assert.Equal(21, stats.ArrayOfUpgrades[0]);
        Assert.InRange(stats.tempGoldFloat, 1000 - 2 * 60, 1000 - 60 + 30);
    }

    [Fact]
    public void NumberDisplaysBlankLeadingZerosAndShiftBySignificantDigits()
    {
        using var g = new Game(2, Played);
        var display = C<NumContainerController>("DataNums");
        // Each tuple holds the value, the digits expected on screen and the expected x offset of
        // the digit row.
        foreach (var (value, shown, shift) in new[] { (0f, "0", -0.03f), (42f, "42", 0f), (1234567f, "1234567", 0.15f), (12000345f, "12000345", 0.18f) })
        {
            display.Value = value;
            display.RenderNums();
            Assert.Equal(shown, Digits("DataNums"));
            // The display has 12 digit slots and every unused one shows the blank sprite, so 42
            // leaves 10 blank and 12000345 leaves 4.
            Assert.Equal(12 - shown.Length, Enumerable.Range(0, 12).Count(i => O("DataNums").transform.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().sprite == Scenes.Blank));
            Assert.Equal(shift, O("DataNums").transform.GetChild(0).localPosition.x, 4);
        }
        // NumField given "0" shows no digits at all, unlike DataNums, which shows a single 0.
        Host.Send("NumField", "ShowNumber", "0");
        Assert.Equal("", Host.Digits(O("NumField").transform));
    }

    [Fact]
    public void SavedGoldAndLevelsLoadWithAFloorAndMultipliersAdd()
    {
        // A saved level of -3 loads as 1, Upgrade2 keeps its saved 4, and a saved gold of 5 loads
        // as about 33.
        using var g = new Game(2, Played + "tempGoldFloat 5\nUpgrade0 -3\nUpgrade2 4\n");
        var stats = C<GoldenNumbers>("CurrentStats");
        Assert.Equal((1, 4), (stats.ArrayOfUpgrades[0], stats.ArrayOfUpgrades[2]));
        Assert.InRange(stats.tempGoldFloat, 33, 33.5f);
        stats.ArrayOfUpgrades[0] = 50;
        stats.ArrayOfUpgrades[2] = 0;
        stats.Multyplier1 = 1.2f;
        C<SpecialScreen2>("SpecialScreen2").TempFloat = 1.5f;
        // Two frames run so that the per-second value is recomputed from the new level and both
        // multipliers.
        Host.Wait(2 / 60f);
        Assert.Equal(84, stats.GoldPerSecondMultyplied);
    }

    [Theory]
    [InlineData(1, "Stage1", 0.15f)]
    [InlineData(2, "Stage2", 0.15f)]
    [InlineData(3, "Stage3", 1f)]
    public void SavedStageIsRestored(int stage, string scenery, float alpha)
    {
        using var g = new Game(2, Played + "CurrentStage " + stage + "\n");
        // Exactly one scenery object, the one for the saved stage, is active.
        Assert.Equal(new[] { scenery }, new[] { "Stage1", "Stage2", "Stage3" }.Where(s => O(s).activeSelf));
        Assert.Same(O("DigStuff" + stage), C<UpgradeBtn>("DigStation").Upgrades);
        // Storage and DataCenter are at 0.15 alpha before stage 3 and fully opaque at stage 3.
        Assert.Equal((alpha, alpha), (C<Storage>("Storage").Alpha, C<DataCenter>("DataCenter").Alpha));
        Assert.Equal(stage == 3, O("StorageStage1").activeSelf);
        Assert.Equal(stage == 3, O("DataStage1").activeSelf);
    }

    [Fact]
    public void EvolvingWaitsForEachThresholdAndBothCanPassAtOnce()
    {
        // Level 99 is not enough to evolve, so the stage is still 1 after two seconds.
        using var g = new Game(2, Played + "Upgrade0 99\n");
        Host.Wait(2);
        Assert.Equal(1, C<StagesController>("Stages").CurrentStage);
        // Level 1000 passes both thresholds, and within eight seconds the game reaches stage 3,
        // stores it and hides Stage2.
        C<GoldenNumbers>("CurrentStats").ArrayOfUpgrades[0] = 1000;
        Host.Wait(8);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentStage"));
        Assert.True(O("Stage3").activeSelf);
        Assert.False(O("Stage2").activeSelf);
        Assert.Same(O("DigStuff3"), C<UpgradeBtn>("DigStation").Upgrades);
    }

    [Fact]
    public void ButtonsStepOneScreenBack()
    {
        // One Inventory0 item is saved so that Slot0 has something to open later in the test.
        using var g = new Game(2, Stage3 + "Inventory0 1\n");
        // Each later DigStation tap steps back one screen, from bonus screen to list and from
        // details to list to the regular view.
        Host.Tap("DigStation");
        Host.Tap("SpecialIcon1");
        Host.Tap("DigStation");
        Assert.Equal("UpgradesList", State);
        Host.Tap("SpecialIcon2");
        Host.Tap("DigStation");
        Host.Tap("Upgrade3");
        Assert.Equal("Details", State);
        Host.Tap("DigStation");
        Host.Tap("DigStation");
        // The wait lets the slide-out finish, after which the screens rest at x 2 and swiping is
        // enabled again.
        Host.Wait(0.4f);
        Assert.Equal("Regular", State);
        Assert.Equal((2f, 2f, 2f), (X("SpecialScreen1"), X("SpecialScreen2"), X("DigStuff3")));
        Assert.True(C<Swipe2>("Swipe").ready);

        // A drag right of 0.5 moves to the storage view; here the back taps go from item info to
        // storage to regular, with both panels ending at -2.
        Host.Drag("Swipe", 0.5f);
        Host.Wait(1);
        var storage = C<Storage>("Storage");
        Host.Tap("Storage");
        Host.Tap("Slot0");
        Assert.Equal("Information", storage.State);
        Host.Tap("Storage");
        Host.Tap("Storage");
        Host.Wait(0.4f);
        Assert.Equal(("Regular", -2f, -2f), (storage.State, X("StorageScreen"), X("ItemInfo")));

        // Two drags left pass back through the middle view to the data center.
        Host.Drag("Swipe", -0.5f);
        Host.Wait(1);
        Host.Drag("Swipe", -0.5f);
        Host.Wait(1);
        var data = C<DataCenter>("DataCenter");
        Host.Tap("DataCenter");
        Host.Tap("InsertData");
        Host.Tap("DataCenter");
        Host.Wait(0.4f);
        // The first back tap only returns to the data screen, moving the options panel out to 2;
        // the second moves the data screen out and fades PopupBg to 0.
        Assert.Equal(("DataCenter", 0f, 2f), (data.State, X("DataScreen"), X("DataOptions")));
        Host.Tap("DataCenter");
        Host.Wait(0.6f);
        Assert.Equal(("Regular", 2f, 0f), (data.State, X("DataScreen"), C<SpriteRenderer>("PopupBg").color.a));
    }

    [Fact]
    public void TapBonusStartsAFreshRoundWhenNoTapsAreLeftOnLoad()
    {
        // With no taps left on load, a fresh round starts with 3 taps, and level 2 gives a
        // multiplier of 1.04.
        using var g = new Game(2, Played + "Sp1Level 2\nSp1Taps 0\n");
        Host.Tap("DigStation");
        Assert.Equal(3, C<SpecialScreen>("SpecialScreen1").TapsLeft);
        Assert.Equal(1.04, C<GoldenNumbers>("CurrentStats").Multyplier1, 5);
        PlayerPrefs.SetInt("Sp1Taps", 4);
        g.Restart(2);
        Host.Tap("DigStation");
        // With 4 taps saved, the slider reads -0.05 + 0.9 * 4 / 10 = 0.31.
        Assert.Equal(-0.05 + 0.9 * 4 / 10, C<SpriteRenderer>("Sp1Bar").material.GetFloat("_Slider"), 4);
    }

    [Fact]
    public void RubBoostIsCappedAtTwoAndDecaysBackToOne()
    {
        using var g = new Game(2, Played);
        Host.Tap("DigStation");
        Host.Tap("SpecialIcon2");
        // Seventy rubs push TempFloat to 2.2, but Multyplier2 stops at 2.
        Host.Tap("SpecialTap2", 70);
        var rub = C<SpecialScreen2>("SpecialScreen2");
        Assert.Equal((2.2f, 2f), (rub.TempFloat, C<GoldenNumbers>("CurrentStats").Multyplier2));
        // The boost holds at 2 for five seconds, is about 1.7 at fifteen and is back to 1 by
        // forty-six.
        Host.Wait(5);
        Assert.Equal(2f, rub.Multyplier);
        Host.Wait(10);
        Assert.InRange(rub.Multyplier, 1.69f, 1.71f);
        Host.Wait(31);
        Assert.Equal(1f, rub.Multyplier);
    }

    [Fact]
    public void SwipeChangesScreenOnlyPastTwoTenthsTowardAnother()
    {
        using var g = new Game(2, Stage3);
        float BG() => O("BGcontainer").transform.position.x;
        // Each pair is a drag and the expected background x. Drags of 0.15 either way leave the
        // view in place, 0.3 moves one screen, and a further drag past the end screen at 1.55 or
        // -1.55 changes nothing.
        foreach (var (dx, x) in new[] { (0.15f, 0f), (-0.15f, 0f), (0.3f, 1.55f), (0.5f, 1.55f), (-0.15f, 1.55f), (-0.3f, 0f), (-0.3f, -1.55f), (-0.5f, -1.55f), (0.15f, -1.55f), (0.3f, 0f) })
        {
            Host.Drag("Swipe", dx);
            Host.Wait(1.1f);
            Assert.Equal(x, BG(), 3);
        }
        // With a menu opened by DigStation, even a 0.5 drag leaves the background at 0.
        Host.Tap("DigStation");
        Host.Drag("Swipe", 0.5f);
        Host.Wait(1.1f);
        Assert.Equal(0, BG(), 3);
    }

    [Fact]
    public void PixelationTurnsItselfOffWithoutSupportAndRemakesItsMaterial()
    {
        using var g = new Game(2, Played);
        var pixelation = C<Pixelation>("Main Camera");
        // Reads the non-public material property of ImageEffectBase through reflection.
        var property = typeof(ImageEffectBase).GetProperty("material", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        var first = (Material)property.GetValue(pixelation);
        pixelation.enabled = false;
        // Disabling the effect releases its material.
        Assert.True(first == null);
        pixelation.enabled = true;
        Host.Frame();
        // Enabling it again builds a new material on the next frame.
        Assert.NotSame(first, property.GetValue(pixelation));

        SystemInfo.supportsImageEffects = false;
        g.Restart(2);
        // The static flag is restored before the assert so later code sees image effects as
        // supported again.
        SystemInfo.supportsImageEffects = true;
        Assert.False(C<Pixelation>("Main Camera").enabled);
        // A null shader and an unsupported shader each disable a fresh Pixelation after one frame.
        foreach (var shader in new[] { null, new Shader("Unsupported") { isSupported = false } })
        {
            var bare = new GameObject("Bare Camera").AddComponent<Pixelation>();
            bare.shader = shader;
            Host.Frame();
            Assert.False(bare.enabled);
        }
    }

    [Fact]
    public void CameraDepthKeepsAModeAlreadySet()
    {
        using var g = new Game(2, Played);
        var camera = new GameObject("Second Camera").AddComponent<Camera>();
        camera.depthTextureMode = DepthTextureMode.DepthNormals;
        camera.gameObject.AddComponent<EnableCameraDepthInForward>();
        Host.Frame();
        // A depth mode already set on the camera is still DepthNormals after
        // EnableCameraDepthInForward has run for a frame.
        Assert.Equal(DepthTextureMode.DepthNormals, camera.depthTextureMode);
    }
}
