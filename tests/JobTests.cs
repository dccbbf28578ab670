// One test for each job in JOBS.md, through the game's scripts in the player's scenes.
using System.IO;
using System.Linq;
using Assets.Pixelation.Example.Scripts;
using Assets.Pixelation.Scripts;
using UnityEngine;
using Xunit;
using static Game;

public class JobTests
{
    /// <summary>
    /// On a fresh prefs file the first run ends in scene 1 and saves FirstRun as 2; a restart on
    /// that same file then goes to scene 2 after the same 7.1 s.
    /// </summary>
    [Fact]
    public void LoadingScreenGoesToTheIntroOnTheFirstRunAndToTheGameLater()
    {
        using var g = new Game(0);
        // Loads are counted from here so that each check sees exactly one load, whatever the start
        // itself took.
        int loads = Engine.SceneLoads;
        Host.Wait(5.7f);
        Assert.Equal(0, Alpha("Black"));
        // Checked to three decimals: the loader has turned to -60 degrees by 5.7 s.
        Assert.Equal(-60, O("Loader").transform.localEulerAngles.z, 3);
        Host.Wait(1.4f);
        Assert.Equal((1, loads + 1), (Engine.LoadedScene, Engine.SceneLoads));
        Assert.Equal(2, PlayerPrefs.GetInt("FirstRun"));
        g.Restart(0);
        loads = Engine.SceneLoads;
        Host.Wait(7.1f);
        Assert.Equal((2, loads + 1), (Engine.LoadedScene, Engine.SceneLoads));
    }

    /// <summary>
    /// The intro holds for 5 s with Black clear, then fades back in and lowers the camera's sound
    /// by 9.5 s, and the game scene loads by 10.1 s.
    /// </summary>
    [Fact]
    public void SpaceIntroDriftsFadesAndLoadsTheGame()
    {
        using var g = new Game(1);
        int loads = Engine.SceneLoads;
        Host.Wait(5);
        Assert.Equal(0, Alpha("Black"));
        Assert.InRange(O("Space").transform.position.z, 0.5f, 0.99f);
        Assert.InRange(O("Space").transform.eulerAngles.z, 1, 4.9f);
        Host.Wait(4.5f);
        Assert.InRange(Alpha("Black"), 0.3f, 0.99f);
        Assert.True(C<AudioSource>("Main Camera").volume < 0.5f);
        Host.Wait(0.6f);
        Assert.Equal((2, loads + 1), (Engine.LoadedScene, Engine.SceneLoads));
    }

    /// <summary>
    /// "FirstRun 2" without FirstStart makes this the first launch: FirstStart is saved as 2 at
    /// once, the phases are out within 9 s, and DigStation takes taps only about 2 s later.
    /// </summary>
    [Fact]
    public void FirstLaunchPlaysTheDropInAndLaterLaunchesStartAtOnce()
    {
        using var g = new Game(2, "FirstRun 2\n");
        Assert.Equal(2, PlayerPrefs.GetInt("FirstStart"));
        Assert.True(C<menuHandler>("MenuButton").GetComponent<BoxCollider2D>().enabled);
        Host.Wait(9);
        Assert.All(new[] { "Fase1", "Fase2", "Fase3", "Fase4" }, f => Assert.True(O(f).activeSelf));
        Assert.False(Host.Tap("DigStation"));
        Host.Wait(2);
        Assert.Equal(0.336, O("YellowNumsBig").transform.localPosition.y, 3);
        Assert.Equal(1, Alpha("DigStation"));
        Assert.True(C<Animator>("Digger").enabled);
        Assert.True(Host.Tap("DigStation"));
        // The restart reads FirstStart 2 from the same file, so Fase1 and the DigStation collider
        // are ready without any wait.
        g.Restart(2);
        Assert.True(O("Fase1").activeSelf);
        Assert.True(C<BoxCollider2D>("DigStation").enabled);
    }

    [Fact]
    public void IntroDialogueShowsItsLinesThenOkayStartsTheLights()
    {
        using var g = new Game(2, Played);
        Host.Send("InitialButton", "ShowQuestions");
        Assert.True(Host.Tap("InitialButton"));
        Host.Wait(6);
        Assert.Equal(1, Alpha("Hello"));
        Assert.Equal(0, Alpha("Where"));
        Host.Wait(28);
        // Okay still refuses a tap 34 s in and accepts one 0.6 s later.
        Assert.False(Host.Tap("Okay"));
        Host.Wait(0.6f);
        Assert.True(Host.Tap("Okay"));
        Host.Wait(0.6f);
        Assert.Equal(0, C<SpriteRenderer>("Evolve").color.a);
        Assert.True(C<AudioSource>("LightsSound").isPlaying);
    }

    [Fact]
    public void IncomeAddsUpShowsOnTheCountersAndIsSaved()
    {
        // With upgrades at 3 and 2 the small counter shows 9 a second; 3 s then add 27 to the
        // saved 100, so the pref and the big counter both read 127, and a restart loads it back.
        using var g = new Game(2, Played + "tempGoldFloat 100\nUpgrade0 3\nUpgrade1 2\n");
        Host.Frame();
        Assert.Equal("9", Digits("YellowNumsSmall"));
        Host.Wait(3);
        Assert.Equal(127, PlayerPrefs.GetFloat("tempGoldFloat"), 0);
        Assert.Equal("127", Digits("YellowNumsBig"));
        g.Restart(2);
        Assert.Equal(127, C<GoldenNumbers>("CurrentStats").tempGoldFloat, 0);
    }

    [Fact]
    public void BuyingAnUpgradeSpendsTheCostAndRaisesTheLevel()
    {
        // From 50 gold the first level of Upgrade0 takes about 11.6 (50 minus 38.3 to 38.5) though
        // its cost counter reads 11; level 2 then shows a cost of 13 and is saved within 3 s.
        using var g = new Game(2, Played + "tempGoldFloat 50\n");
        Host.Tap("DigStation");
        Assert.Equal("UpgradesList", State);
        // The swipe control is not ready while the upgrade list is open.
        Assert.False(C<Swipe2>("Swipe").ready);
        Host.Tap("Upgrade0");
        Assert.Equal(new[] { "1", "1", "11" }, new[] { Digits("NumsLevel"), Digits("NumsRate"), Digits("NumsCost") });
        Host.Tap("LevelUpButton");
        Assert.InRange(C<GoldenNumbers>("CurrentStats").tempGoldFloat, 38.3f, 38.5f);
        Host.Wait(1);
        Assert.Equal(2, C<GoldenNumbers>("CurrentStats").ArrayOfUpgrades[0]);
        Assert.Equal("13", Digits("NumsCost"));
        Host.Wait(3);
        Assert.Equal(2, PlayerPrefs.GetInt("Upgrade0"));
        // A DigStation tap from the detail slides DigDetail out to x 2 and leaves the list open.
        Host.Tap("DigStation");
        Host.Wait(0.4f);
        Assert.Equal("UpgradesList", State);
        Assert.Equal(2, X("DigDetail"));
    }

    /// <summary>
    /// Three taps leave level 1 with 5 taps to go and a multiplier of 1.02, shown as 102; the
    /// fourth saves Sp1Taps 4, so the bar slider is -0.05 + 0.9 × 4/5 = 0.67.
    /// </summary>
    [Fact]
    public void TapBonusLevelsUpAndRaisesTheFirstMultiplier()
    {
        using var g = new Game(2, Played);
        Host.Tap("DigStation");
        Host.Tap("SpecialIcon1");
        Assert.Equal("Special1", State);
        Host.Tap("SpecialTap", 3);
        var bonus = C<SpecialScreen>("SpecialScreen1");
        Assert.Equal((1, 5), (bonus.Level, bonus.TapsLeft));
        Assert.Equal(1.02, C<GoldenNumbers>("CurrentStats").Multyplier1, 5);
        Assert.Equal("102", Digits("Sp1Multyplier"));
        Host.Tap("SpecialTap");
        Assert.Equal(4, PlayerPrefs.GetInt("Sp1Taps"));
        Assert.Equal(-0.05 + 0.9 * 4 / 5, C<SpriteRenderer>("Sp1Bar").material.GetFloat("_Slider"), 4);
    }

    /// <summary>
    /// Ten rubs with Upgrade0 at 10 lift Multyplier2 to 1.18–1.2 and the income to 11; at 1.19 the
    /// slider would be 0.86 × (2.1 − 1.309) ≈ 0.680.
    /// </summary>
    [Fact]
    public void RubBoostRaisesTheSecondMultiplierAndTheIncome()
    {
        using var g = new Game(2, Played + "Upgrade0 10\n");
        Host.Tap("DigStation");
        Host.Tap("SpecialIcon2");
        Host.Tap("SpecialTap2", 10);
        var stats = C<GoldenNumbers>("CurrentStats");
        Assert.InRange(stats.Multyplier2, 1.18f, 1.2f);
        Assert.Equal(11, stats.GoldPerSecondMultyplied);
        Assert.Equal(0.86 * (2.1 - stats.Multyplier2 * 1.1), C<SpriteRenderer>("Sp2Bar").material.GetFloat("_Slider"), 4);
    }

    /// <summary>
    /// Screens slide by 2 units: the version screen comes in to 0 as DigStuff1 leaves to -2, and a
    /// DigStation tap reverses both.
    /// </summary>
    [Fact]
    public void VersionScreenOpensFromTheListAndDigStationGoesBack()
    {
        using var g = new Game(2, Played);
        Host.Tap("DigStation");
        Host.Tap("VersionClick");
        Host.Wait(0.4f);
        Assert.Equal((0f, -2f), (X("VersionScreen"), X("DigStuff1")));
        Host.Tap("DigStation");
        Host.Wait(0.4f);
        Assert.Equal((2f, 0f), (X("VersionScreen"), X("DigStuff1")));
    }

    [Fact]
    public void SwipingMovesBetweenTheThreeScreens()
    {
        using var g = new Game(2, Stage3);
        var old = C<SwipeControl>("OldSwipe");
        // OldSwipe is made ready and given a BoxCollider2D because the engine only presses objects
        // with an enabled one; a 0.1 drag then takes it to position 2.
        old.ready = true;
        O("OldSwipe").AddComponent<BoxCollider2D>();
        Host.Drag("OldSwipe", 0.1f);
        Assert.Equal(2, old.Position);
        Host.Wait(1);
        // A 0.5 drag moves the background to 1.55 and makes Storage, not DigStation, tappable; a
        // plain tap moves nothing, and two -0.5 drags reach -1.55 and the data centre.
        Host.Drag("Swipe", 0.5f);
        Host.Wait(1);
        Assert.Equal(1.55, O("BGcontainer").transform.position.x, 3);
        Assert.True(C<BoxCollider2D>("Storage").enabled);
        Assert.False(C<BoxCollider2D>("DigStation").enabled);
        Assert.Equal(0.14, O("PurpNumsBig").transform.localPosition.y, 3);
        Host.Tap("Swipe");
        Host.Wait(1);
        Assert.Equal(1.55, O("BGcontainer").transform.position.x, 3);
        Host.Drag("Swipe", -0.5f);
        Host.Wait(1);
        Host.Drag("Swipe", -0.5f);
        Host.Wait(1);
        Assert.Equal(-1.55, O("BGcontainer").transform.position.x, 3);
        Assert.True(C<BoxCollider2D>("DataCenter").enabled);
        Assert.Equal(0.979, O("PurpNumsSmall").transform.localPosition.y, 3);
        Assert.Equal(0.7, O("YellowNumsBig").transform.localPosition.y, 3);
    }

    [Fact]
    public void EvolvingSwapsTheStageBehindABlackFade()
    {
        using var g = new Game(2, Played + "Upgrade0 100\n");
        Host.Wait(2);
        Assert.True(O("Stage2").activeSelf);
        Assert.False(O("Stage1").activeSelf);
        Assert.Same(O("DigStuff2"), C<UpgradeBtn>("DigStation").Upgrades);
        Host.Wait(6);
        Assert.False(C<SpriteRenderer>("Black").enabled);
        Assert.False(O("AnimatedLoader").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentStage"));
        // Setting the level in memory skips buying; stage 3 follows within 2 s with storage and
        // data centre fully shown.
        C<GoldenNumbers>("CurrentStats").ArrayOfUpgrades[0] = 1000;
        Host.Wait(2);
        Assert.True(O("Stage3").activeSelf);
        Assert.True(O("StorageStage1").activeSelf && O("DataStage1").activeSelf);
        Assert.Equal((1f, 1f), (C<Storage>("Storage").Alpha, C<DataCenter>("DataCenter").Alpha));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentStage"));
    }

    [Fact]
    public void StorageListsTheSavedItemsAndOpensTheirDetails()
    {
        // Saved items 0, 3 and 5 fill the slots as Matter, Item2 and Item1 and the prefs are
        // rewritten to Inventory0 4, Inventory1 2, Inventory5 0; a blank slot opens nothing, a
        // filled one opens its details, and a Storage tap goes back.
        using var g = new Game(2, Stage3 + "Inventory0 2\nInventory3 4\nInventory5 1\n");
        Host.Key("Y");
        Host.Wait(0.5f);
        Assert.True(Host.Tap("Storage"));
        Assert.Equal(new[] { "Matter", "Item2", "Item1", "blank" }, new[] { 0, 1, 2, 3 }.Select(i => C<SpriteRenderer>("Slot" + i).sprite.name));
        Assert.True(C<ParticleSystem>("Slot0").isPlaying);
        Assert.Equal((4, 2, 0), (PlayerPrefs.GetInt("Inventory0"), PlayerPrefs.GetInt("Inventory1"), PlayerPrefs.GetInt("Inventory5")));
        Host.Tap("Slot3");
        Assert.Equal("Storage", C<Storage>("Storage").State);
        Host.Tap("Slot1");
        Host.Wait(0.4f);
        Assert.Equal((0f, 2f), (X("ItemInfo"), X("StorageScreen")));
        Assert.Equal("Pic2", C<SpriteRenderer>("ItemPic").sprite.name);
        Host.Tap("Storage");
        Assert.Equal("Storage", C<Storage>("Storage").State);
    }

    /// <summary>
    /// 299 taps leave the counter at 1; the 300th shows 300, opens the data screen with 10000 and
    /// stretches BarFill to 4.6, and a DataCenter tap returns to Regular.
    /// </summary>
    [Fact]
    public void DataCentreFillsSlotOneAfterThreeHundredTaps()
    {
        using var g = new Game(2, Stage3);
        Host.Drag("Swipe", -0.5f);
        Host.Wait(0.5f);
        Host.Tap("DataCenter");
        Host.Tap("InsertData");
        Assert.Equal("DataOptions", C<DataCenter>("DataCenter").State);
        Host.Tap("TapToInfo", 299);
        Assert.Equal("1", Digits("TapsCounter"));
        Host.Tap("TapToInfo");
        Host.Wait(0.4f);
        Assert.Equal("300", Digits("TapsCounter"));
        Assert.Equal((0f, 2f), (X("DataScreen"), X("DataOptions")));
        Assert.Equal("10000", Digits("DataNums"));
        Assert.Equal(4.6, O("BarFill").transform.localScale.x, 3);
        Host.Tap("DataCenter");
        Assert.Equal("Regular", C<DataCenter>("DataCenter").State);
    }

    [Fact]
    public void MenuButtonSlidesTheMenuInAndOut()
    {
        using var g = new Game(2, Played);
        Host.Tap("MenuButton");
        Host.Wait(0.4f);
        Assert.Equal(0, X("Menu_popup"));
        Host.Tap("MenuButton");
        Host.Wait(0.4f);
        Assert.Equal(2, X("Menu_popup"));
    }

    /// <summary>
    /// Muting silences the listener and saves Sound 1; after the restart the volume is still 0, and
    /// one tap unmutes with no wait.
    /// </summary>
    [Fact]
    public void MuteIsKeptAcrossARestart()
    {
        using var g = new Game(2, Played);
        Host.Tap("Mute");
        Host.Wait(2.1f);
        Assert.Equal((0f, "SndOff", 1), (AudioListener.volume, C<SpriteRenderer>("Mute").sprite.name, PlayerPrefs.GetInt("Sound")));
        g.Restart(2);
        Assert.Equal(0, AudioListener.volume);
        Host.Tap("Mute");
        Assert.Equal((1f, "Mute", 0), (AudioListener.volume, C<SpriteRenderer>("Mute").sprite.name, PlayerPrefs.GetInt("Sound")));
    }

    [Fact]
    public void LinksPrintTheirAddresses()
    {
        using var g = new Game(2, Played);
        var printed = new StringWriter();
        var console = System.Console.Out;
        // Output is captured only around the two taps and restored before the assert, so a failure
        // still prints to the real console.
        System.Console.SetOut(printed);
        Host.Tap("Twitter");
        Host.Tap("SoundCloud");
        System.Console.SetOut(console);
        Assert.Equal("Open URL: https://twitter.com/example_studio\nOpen URL: https://soundcloud.com/example_composer\n", printed.ToString());
    }

    [Fact]
    public void EndingSwapsThePlanetAndOkayFinalReloadsTheGame()
    {
        using var g = new Game(2, Played);
        Host.Send("WhiteSplash", "MakeSplash");
        Host.Wait(0.5f);
        Assert.True(C<SpriteRenderer>("Planet").enabled);
        Assert.False(C<SpriteRenderer>("Planet0").enabled);
        Assert.False(O("DotsAnim").activeSelf);
        Assert.True(C<ParticleSystem>("Glowing").isPlaying);
        Assert.NotEqual(0, O("Main Camera").transform.position.x);
        Host.Wait(15);
        Assert.Equal(1, Alpha("BlackScreen"));
        // The AD button refuses a tap at 15.5 s; a second later one tap brings exactly one scene
        // load.
        Assert.False(Host.Tap("AD"));
        Host.Wait(1);
        int loads = Engine.SceneLoads;
        Assert.True(Host.Tap("AD"));
        Assert.Equal(loads + 1, Engine.SceneLoads);
    }

    [Fact]
    public void PixelationSetsSquareBlocksEachFrame()
    {
        using var g = new Game(2, Played);
        // ImageEffectBase's material property is not public, hence the reflection; with the stub
        // camera's default 1080 × 1920 the aspect is 0.5625, so BlockCount is (128, about 227.6)
        // and BlockSize.y about 0.00439.
        var material = (Material)typeof(ImageEffectBase).GetProperty("material", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(C<Pixelation>("Main Camera"));
        float aspect = C<Camera>("Main Camera").aspect;
        Assert.Equal((128f, 128 / aspect), (material.GetVector("BlockCount").x, material.GetVector("BlockCount").y));
        Assert.Equal(aspect / 128, material.GetVector("BlockSize").y, 5);
    }

    [Fact]
    public void CameraDepthIsTurnedOn()
    {
        using var g = new Game(2, Played);
        Assert.Equal(DepthTextureMode.Depth, C<Camera>("Main Camera").depthTextureMode);
    }

    [Fact]
    public void FloatingNumberShowsItsDigitsAndFades()
    {
        using var g = new Game(2, Played);
        Host.Send("NumField", "ShowNumber", "1234");
        Assert.Equal("1234", Host.Digits(O("NumField").transform));
        // Each frame lasts 1/60 s, so these waits are 32 and then 36 frames: the first digit is at
        // alpha 0.85–0.9 after 32, and FieldDigit6 is gone after 68.
        Host.Wait(32 / 60f);
        Assert.InRange(Alpha("FieldDigit0"), 0.85f, 0.9f);
        Host.Wait(36 / 60f);
        Assert.Equal(0, Alpha("FieldDigit6"));
    }
}
