// The host's part of Unity for this game: scenes 0, 1 and 2 built in code, as the scripts look
// them up (names, children by index, components, inspector values). Sprites are blank
// placeholders that carry only a name. Objects are made in an order whose Start calls work:
// each object's scripts start in the order they were made.
using System;
using System.Linq;
using Assets.Pixelation.Scripts;
using UnityEngine;

/// <summary>
/// Builders for scenes 0 to 2. They only create objects, nest them and fill fields; all behaviour
/// comes from the scripts added as components.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Shorthands for the component lists passed to Obj.
    /// </summary>
    static readonly Type SR = typeof(SpriteRenderer), Box = typeof(BoxCollider2D), Sound = typeof(AudioSource);
    /// <summary>
    /// One shared blank sprite. It is the last entry of Digits, the empty inventory item and
    /// NumField's NumNull, and Host.Digits leaves it out of what it prints.
    /// </summary>
    public static readonly Sprite Blank = new Sprite("blank");
    /// <summary>Digit sprites named 0 to 9, then the blank one.</summary>
    public static readonly Sprite[] Digits = Enumerable.Range(0, 10).Select(i => new Sprite(i.ToString())).Append(Blank).ToArray();

    public static void Register()
    {
        // Scene 0, the loading scene, is the one Host.Start loads unless it is given another
        // number.
        Engine.Scenes[0] = Loading;
        Engine.Scenes[1] = Space;
        Engine.Scenes[2] = MainScene;
    }

    static GameObject Obj(string name, GameObject parent, params Type[] parts)
    {
        var go = new GameObject(name);
        // The parent is set before any component is added.
        if (parent != null) go.transform.parent = parent.transform;
        foreach (var part in parts) go.AddComponent(part);
        // Every SpriteRenderer gets a placeholder sprite named after its object, so "show
        // Background" prints sprite=Background until a script changes the sprite.
        if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sr) sr.sprite = new Sprite(name);
        return go;
    }

    static GameObject Obj(string name, GameObject parent, float x, float y, params Type[] parts)
    {
        var go = Obj(name, parent, parts);
        // The position is local and set after parenting, so StorageStage1 sits 1.55 units left of
        // BGcontainer, not of the world origin.
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>A tappable button: sprite, collider, click sound and its script.</summary>
    static T Button<T>(string name, GameObject parent) where T : Component => Obj(name, parent, SR, Box, Sound, typeof(T)).GetComponent<T>();

    /// <summary>A NumContainerController with its twelve digit sprites under child 0.</summary>
    static GameObject Number(string name, GameObject parent, params Type[] parts)
    {
        // NumContainerController goes first, ahead of any extra part such as TopBarMove or
        // bomjBlink.
        var go = Obj(name, parent, parts.Prepend(typeof(NumContainerController)).ToArray());
        // Every number display shares the one Digits array, whose index 10 is Blank.
        go.GetComponent<NumContainerController>().ArrayOfDigNumSprites = Digits;
        var digits = Obj("Digits", go);
        // Twelve places per display. Host.Digits reads them from the last child to the first, so
        // child 0 is the lowest digit.
        for (int i = 0; i < 12; i++) Obj("Digit" + i, digits, SR);
        return go;
    }

    /// <summary>A panel that UIpositions slides; off screen left or right to begin with.</summary>
    static GameObject Panel(string name, GameObject parent, float x, params Type[] parts)
    {
        var go = Obj(name, parent, parts.Prepend(typeof(UIpositions)).ToArray());
        // Only x varies between panels: 2 puts them right, -2 left. y and z are the same for every
        // panel.
        go.transform.localPosition = new Vector3(x, -0.08f, -20);
        return go;
    }

    static void Inactive(params GameObject[] objects)
    {
        foreach (var go in objects) go.SetActive(false);
    }

    static GameObject Camera(params Type[] parts)
    {
        var camera = Obj("Main Camera", null, parts.Prepend(typeof(Camera)).ToArray());
        // Every scene's camera sits at (0, 0, -10), with its Camera component first and the
        // scene's own parts after it.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        return camera;
    }

    static void Loading()
    {
        Camera();
        // The material colour is set, not the renderer colour. Host.Show prints the two separately
        // as material= and color=.
        Obj("Black", null, SR).GetComponent<SpriteRenderer>().material.color = new Color(0, 0, 0, 1);
        Obj("Loading", null, typeof(LoadingScript));
        Obj("Loader", null, SR, typeof(LoadingRotator));
    }

    static void Space()
    {
        Camera(Sound);
        Obj("Black", null, SR);
        // Space is scene 1: a camera with sound, a black backdrop and the sprite that SpaceRot
        // drives.
        Obj("Space", null, SR, typeof(SpaceRot));
    }

    static void MainScene()
    {
        var camera = Camera(Sound, typeof(Pixelation), typeof(EnableCameraDepthInForward), typeof(Stage1CameraScript));
        // The camera's audio is built silent, so any sound from it needs a script to raise the
        // volume.
        camera.GetComponent<AudioSource>().volume = 0;
        camera.GetComponent<Pixelation>().shader = new Shader("Pixelation");

        var stats = Obj("CurrentStats", null, typeof(GoldenNumbers)).GetComponent<GoldenNumbers>();
        // The arrays are written by index, so GoldenNumbers must already have made them at least
        // 15 long.
        for (int i = 0; i < 15; i++)
        {
            // Rate 1, 3, 6, 10, ... gold per second a level; a first level costs ten times the base.
            stats.ArrayOfDigRates[i] = (i + 1) * (i + 2) / 2;
            // Each cost is ten times its rate: index 0 has rate 1 and cost 10, index 2 rate 6 and
            // cost 60, index 14 rate 120 and cost 1200.
            stats.ArrayOfUpgradeCosts[i] = 5 * (i + 1) * (i + 2);
        }

        var topBar = Obj("TopBar", null, 0, 0);
        // The number in each pair is the counter's local y: 0.7 for both big counters and 1.511
        // for both small ones.
        foreach (var (name, hidden) in new[] { ("YellowNumsBig", 0.7f), ("YellowNumsSmall", 1.511f), ("PurpNumsBig", 0.7f), ("PurpNumsSmall", 1.511f) })
        {
            var counter = Number(name, topBar, typeof(TopBarMove));
            counter.transform.localPosition = new Vector3(0, hidden, 0);
            // Dropping "Nums" gives the type, so YellowNumsBig becomes YellowBig and PurpNumsSmall
            // becomes PurpSmall.
            counter.GetComponent<TopBarMove>().Type = name.Replace("Nums", "");
        }

        // Same colour as DataCenter's bg_color but fully transparent. DataCenter tweens only its
        // alpha, to 0.8 and back to 0.
        Obj("PopupBg", null, SR).GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.1f, 0.15f, 0);
        var black = Obj("Black", null, SR, Box);
        // Black is hidden three ways: renderer off, material alpha 0 and collider off. Each must
        // be undone for it to show or take taps.
        black.GetComponent<SpriteRenderer>().enabled = false;
        black.GetComponent<SpriteRenderer>().material.color = new Color(0, 0, 0, 0);
        black.GetComponent<BoxCollider2D>().enabled = false;
        var loader = Obj("AnimatedLoader", null);
        for (int i = 0; i < 4; i++) Obj("LoaderPart" + i, loader, SR);

        // The scenery: Stage1 starts before LaunchScript, which starts its intro.
        var world = Obj("World", null);
        var stage1 = Obj("Stage1", world, SR, Sound, typeof(Animator), typeof(Stage1Script));
        Obj("LightsSound", stage1, Sound);
        var lamps = Enumerable.Range(1, 3).Select(i => Obj("Fase" + i, stage1, SR)).ToArray();
        Obj("Glow", stage1, SR);
        var cracks = Enumerable.Range(1, 3).Select(i => Obj("Crack" + i, stage1, SR)).ToArray();
        var drill = Obj("Fase4", stage1, SR);
        var digger = Obj("Digger", stage1, SR, typeof(Animator));
        var dust = Obj("DiggerDust", digger, SR);
        var music = Obj("BurMusic", stage1, Sound);
        // BurMusic is handed over by reference instead of being looked up by name.
        stage1.GetComponent<Stage1Script>().BurMusic = music.transform;
        // These are deactivated only after all of them exist. DiggerDust is also off through its
        // parent Digger.
        Inactive(lamps.Concat(cracks).Append(drill).Append(digger).Append(dust).ToArray());
        Obj("Stage2", world, SR);
        Obj("Stage3", world, SR);
        Obj("Launcher", world, typeof(LaunchScript));

        var ui = Obj("UI", null);
        var digStation = Button<UpgradeBtn>("DigStation", ui);
        digStation.upgrSprite = digStation.GetComponent<SpriteRenderer>().sprite;
        digStation.backSprite = new Sprite("Back");
        // Its collider starts off, and nothing in this builder turns it on.
        digStation.GetComponent<BoxCollider2D>().enabled = false;
        for (int stage = 1; stage <= 3; stage++)
        {
            // Each stage's list holds the upgrades of the stages before it too.
            var list = Panel("DigStuff" + stage, ui, 2);
            // Stage n's list gets 5n buttons (5, 10 and 15) indexed from 0. The names repeat
            // across the lists, so "tap Upgrade0" reaches whichever copy Named ranks first:
            // active, then tappable.
            for (int i = 0; i < 5 * stage; i++) Button<NewIconTap>("Upgrade" + i, list).Index = i;
            // The two special icons and VersionClick are also repeated in each of the three lists.
            Button<SpecialIconTap>("SpecialIcon1", list).index = 1;
            Button<SpecialIconTap>("SpecialIcon2", list).index = 2;
            Button<VersionClick>("VersionClick", list);
        }

        var detail = Panel("DigDetail", ui, 2, Sound, typeof(DetailedUpgradeScript));
        var details = detail.GetComponent<DetailedUpgradeScript>();
        // show prints only sprite names, so these Title sprites and ItemDetails' Title1 to Title4
        // below look alike in its output although they are separate objects.
        details.ArrayOfTitleSprites = Enumerable.Range(0, 18).Select(i => new Sprite("Title" + i)).ToArray();
        details.ArrayOfDetailsSprites = Enumerable.Range(0, 18).Select(i => new Sprite("Details" + i)).ToArray();
        Number("NumsLevel", detail);
        Number("NumsRate", detail);
        // Of the three detail numbers, only the cost display gets bomjBlink, with type set to 1.
        Number("NumsCost", detail, typeof(bomjBlink)).GetComponent<bomjBlink>().type = 1;
        Obj("Title", detail, SR);
        Obj("DetailSprite", detail, SR, Sound);
        Obj("Questions", detail, SR);
        Obj("UpgradeSprite", detail, SR);
        Obj("Lock", detail, SR);
        Button<LevelUpButton>("LevelUpButton", detail);
        // The progress bar starts at zero width.
        Obj("LevelUpProgress", detail, SR).transform.localScale = new Vector3(0, 1, 1);

        var special1 = Panel("SpecialScreen1", ui, 2, typeof(SpecialScreen));
        special1.GetComponent<SpecialScreen>().TapRate = 5;
        Number("Sp1Level", special1);
        Number("Sp1Multyplier", special1);
        Number("Sp1TapsLeft", special1);
        Obj("Sp1Bar", special1, SR);
        // Button returns the script, hence .gameObject to put ParticlesBurst under the SpecialTap
        // button.
        Obj("ParticlesBurst", Button<SpecialTap>("SpecialTap", special1).gameObject, typeof(ParticleSystem));

        var special2 = Panel("SpecialScreen2", ui, 2, typeof(SpecialScreen2));
        Number("Sp2Multyplier", special2);
        Obj("Sp2Bar", special2, SR);
        // Built by hand with a button's parts, plus a ParticleSystem placed ahead of the script.
        Obj("SpecialTap2", special2, SR, Box, Sound, typeof(ParticleSystem), typeof(SpecialTap2));
        Panel("VersionScreen", ui, 2, SR);

        // The swipe area and the three screens behind it: storage left, data centre right.
        Obj("Swipe", ui, Box, typeof(Swipe2));
        var background = Obj("BGcontainer", null);
        Obj("OldSwipe", background, typeof(SwipeControl));
        Obj("Background", background, SR);
        // The side screens sit 1.55 units either side of the background's centre.
        Obj("StorageStage1", background, -1.55f, 0, SR);
        Obj("DataStage1", background, 1.55f, 0, SR);

        var storage = Button<Storage>("Storage", ui);
        // Storage keeps its own placeholder sprite as the normal one, as DigStation and Mute do.
        storage.storage = storage.GetComponent<SpriteRenderer>().sprite;
        storage.orangeBack = new Sprite("OrangeBack");
        var inventory = Panel("StorageScreen", ui, -2, typeof(Inventory)).GetComponent<Inventory>();
        // Index 0 is the blank sprite. Matter is the same object as index 4, and every slot's
        // MatterScript gets that object too.
        inventory.ItemsSprites = new[] { Blank, new Sprite("Item1"), new Sprite("Item2"), new Sprite("Item3"), new Sprite("Matter") };
        inventory.Matter = inventory.ItemsSprites[4];
        var slots = Obj("Slots", inventory.gameObject);
        // Thirty slots under one Slots parent, each with sound, particles and the two scripts.
        for (int i = 0; i < 30; i++)
        {
            var slot = Obj("Slot" + i, slots, SR, Box, Sound, typeof(ParticleSystem), typeof(ItemDetailClick), typeof(MatterScript));
            slot.GetComponent<MatterScript>().Matter = inventory.Matter;
        }
        var itemInfo = Panel("ItemInfo", ui, -2, typeof(ItemDetails));
        var item = itemInfo.GetComponent<ItemDetails>();
        (item.Title1, item.Title2, item.Title3, item.Title4) = (new Sprite("Title1"), new Sprite("Title2"), new Sprite("Title3"), new Sprite("Title4"));
        (item.Pic1, item.Pic2, item.Pic3, item.Pic4) = (new Sprite("Pic1"), new Sprite("Pic2"), new Sprite("Pic3"), new Sprite("Pic4"));
        foreach (var part in new[] { "ItemTitle", "ItemPic", "ItemFrame", "ItemText", "MatterNote" }) Obj(part, itemInfo, SR);
        Panel("CraftScreen", ui, -2);
        Panel("CraftItem", ui, -2);

        // DataCenter's Start looks up PopupBg, DataScreen, DataOptions, DataDetail and Swipe by
        // name, and each of those names is made exactly once in this builder.
        Button<DataCenter>("DataCenter", ui);
        var dataScreen = Panel("DataScreen", ui, 2, typeof(DataScreen));
        // DataScreen.FormScreen reads child 0 as its number display, so DataNums must stay its
        // first child.
        Number("DataNums", dataScreen);
        Obj("InsertData", dataScreen, SR, Box, typeof(InsertData));
        Obj("BarFill", Obj("InsertedBar", dataScreen, typeof(InsertedBar)), SR);
        var options = Panel("DataOptions", ui, 2);
        // TapsCounter, under TapToInfo, starts with Value 300.
        Number("TapsCounter", Obj("TapToInfo", options, SR, Box, typeof(TapToInfo))).GetComponent<NumContainerController>().Value = 300;
        Panel("DataDetail", ui, 2);

        Button<menuHandler>("MenuButton", ui);
        var menu = Panel("Menu_popup", ui, 2);
        // Only the Twitter button sets tw, to 1; SoundCloud keeps the default.
        Button<TwitterClick>("Twitter", menu).tw = 1;
        Button<TwitterClick>("SoundCloud", menu);
        var mute = Button<Mute>("Mute", menu);
        (mute.SndOn, mute.SndOff) = (mute.GetComponent<SpriteRenderer>().sprite, new Sprite("SndOff"));

        // The intro dialogue: FirstWord takes its lines by child index.
        var initial = Obj("InitialButton", ui, SR, Box, typeof(InitialButtonScript));
        for (int i = 0; i < 3; i++) Obj("InitialButtonPart" + i, initial, SR);
        var words = Obj("FirstWords", ui, typeof(FirstWord));
        var wordsLoader = Obj("WordsLoader", words);
        for (int i = 0; i < 4; i++) Obj("WordsLoaderPart" + i, wordsLoader, SR);
        // WordsLoader is child 0 and these lines are children 1 to 7, from Hello to Evolve. Okay,
        // Error, Instructions and SeemsDig then follow as children 8 to 11.
        foreach (var line in new[] { "Hello", "Where", "What", "Ishould", "Well", "Anyways", "Evolve" }) Obj(line, words, SR);
        Obj("Okay", words, SR, Box, typeof(Okay));
        Obj("Error", words, SR);
        Obj("Instructions", words, SR, typeof(ReadInstructions));
        Obj("SeemsDig", words, SR);

        // The ending, which WhiteSplash plays when it is sent MakeSplash.
        var ending = Obj("Ending", null, 10, 0);
        Obj("Planet", ending, SR).GetComponent<SpriteRenderer>().enabled = false;
        Obj("Planet0", ending, SR);
        Obj("FinalWords0", ending, SR);
        Obj("DotsAnim", ending, SR);
        // Planet, FinalWords and FinalWords2 start with their renderers off, while Planet0,
        // FinalWords0 and DotsAnim start visible.
        foreach (var words2 in new[] { "FinalWords", "FinalWords2" }) Obj(words2, ending, SR).GetComponent<SpriteRenderer>().enabled = false;
        Obj("Glowing", ending, typeof(ParticleSystem));
        Obj("Glowing2", ending, typeof(ParticleSystem));
        Obj("AD", ending, SR, Box, typeof(OkayFinal));
        Obj("BlackScreen", ending, SR);
        Obj("WhiteSplash", ending, SR, Sound, typeof(WhiteSplash));

        var field = Obj("NumField", null, Sound, typeof(NumField)).GetComponent<NumField>();
        (field.Num0, field.Num1, field.Num2, field.Num3, field.Num4) = (Digits[0], Digits[1], Digits[2], Digits[3], Digits[4]);
        (field.Num5, field.Num6, field.Num7, field.Num8, field.Num9, field.NumNull) = (Digits[5], Digits[6], Digits[7], Digits[8], Digits[9], Blank);
        // Seven places, children 0 to 6 of NumField, all starting blank. Their sprites come from
        // the same Digits array as the number displays.
        for (int i = 0; i < 7; i++) Obj("FieldDigit" + i, field.gameObject, SR).GetComponent<SpriteRenderer>().sprite = Blank;

        // Last, so that the objects it turns off have started and the lists are known to DigStation.
        var stages = Obj("Stages", null, Sound, typeof(StagesController)).GetComponent<StagesController>();
        // The two values differ tenfold: 100 and 1000.
        stages.EvolveValue1 = 100;
        stages.EvolveValue2 = 1000;
    }
}
