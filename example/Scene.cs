/*
 * Builds the game's scene in code. It creates named GameObjects, some drawn with placeholder
 * sprites, and gives the scripts the fields and references they need, most of them on the Game
 * object's BondGame. It returns the roots, which Program and the tests walk when they show the
 * screen or look up objects by path. The roots are kept in a static field, so loading again first
 * destroys the previous scene. Load must run before the first EngineLoop.Frame, because that frame
 * is where the new scripts get their Awake and Start.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scene, built in code: the objects and inspector values that a scene file would hold.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Roots of the last load. The array starts empty, so the first Load has nothing to destroy.
    /// </summary>
    private static GameObject[] roots = new GameObject[0];

    // Loading the scene again destroys the one loaded before.
    public static GameObject[] Load()
    {
        // In the stub, destroying a root also kills its children and components and removes them
        // from GameObject.all. After a reload, as each test does, Find and the frame loop
        // therefore see only one copy of every object.
        foreach (GameObject root in roots)
            Object.Destroy(root);

        GameObject levelSelectScreen = Make("LevelSelectScreen", null, 0, 0);
        // Level1 to Level5 are children of LevelSelectScreen, drawn with sprites "level1" to
        // "level5". The array keeps them in that order for BondSelectLevel.levels.
        GameObject[] previews = Enumerable.Range(1, 5).Select(i => Make("Level" + i, levelSelectScreen, 0, 0, "level" + i)).ToArray();
        foreach (GameObject preview in previews)
            preview.SetActive(false);

        GameObject gameScreen = Make("GameScreen", null, 0, 0);
        GameObject scan = Make("Scan", gameScreen, 0, -300, "scanOn");
        GameObject radar = Make("Radar", gameScreen, 0, 0, "radar");
        GameObject ray = Make("Ray", radar, 0, 0, "ray");
        ray.SetActive(false);
        // Four unsprited slots, 200 units from Radar's origin on each axis: right, up, left and
        // down.
        var slots = new List<GameObject> { Make("Slot1", radar, 200, 0), Make("Slot2", radar, 0, 200), Make("Slot3", radar, -200, 0), Make("Slot4", radar, 0, -200) };

        GameObject help = Make("Help", null, 0, 0, "help");

        GameObject link = Make("Link", null, 300, -300, "link");
        link.AddComponent<BondOpenUrl>().andoidURL = "https://example.com/";

        GameObject arrow = Make("Arrow", null, 0, 0, "arrow");
        GameObject distance = Make("Distance", arrow, 0, -60, "distance");
        distance.SetActive(false);
        ArrowScript arrowScript = arrow.AddComponent<ArrowScript>();
        arrowScript.distContainer = distance;
        // Make places objects in world coordinates, so Label sits at y -60, the same as Distance,
        // not 60 below it.
        arrowScript.distLabel = Make("Label", distance, 0, -60).AddComponent<UILabel>();

        // The marker prefab: kept under an inactive holder so that it does not run.
        GameObject prefabs = Make("Prefabs", null, 0, 0);
        prefabs.SetActive(false);
        // The prefab's holder is inactive, so the Marker's activeInHierarchy is false. The frame
        // loop skips its scripts and Find cannot reach it, but copies made from it under an active
        // parent do run.
        GameObject marker = Make("Marker", prefabs, 0, 0, "marker");
        GameObject girl = Make("Girl", marker, 0, 0, "girl");
        girl.AddComponent<Target>().duration = 5;
        girl.AddComponent<ToggleViewItem>().item = girl;
        // With the tween going from scale 1 to 2 over 0.5 s, the stub's TweenScale advances the
        // factor by (1/30)/0.5 each frame at the example's step. It therefore reaches full size
        // after 15 frames.
        TweenScale tween = girl.AddComponent<TweenScale>();
        tween.to = Vector3.one * 2;
        tween.duration = 0.5f;
        tween.enabled = false;

        GameObject audio = Make("Audio", null, 0, 0);
        BondAudioPlayer player = audio.AddComponent<BondAudioPlayer>();
        player.oneShotSoundsSource = Make("OneShot", audio, 0, 0).AddComponent<AudioSource>();
        player.loopSoundSource = Make("Loop", audio, 0, 0).AddComponent<AudioSource>();
        // Lists the two sources made above.
        player.sources = new[] { player.oneShotSoundsSource, player.loopSoundSource };

        GameObject levelSelect = Make("LevelSelect", null, 0, 0);
        BondSelectLevel select = levelSelect.AddComponent<BondSelectLevel>();
        select.levelSelectContainer = levelSelectScreen;
        select.gameContainer = gameScreen;
        select.levels = previews;

        GameObject game = Make("Game", null, 0, 0);
        BondGame bond = game.AddComponent<BondGame>();
        bond.gameContainer = gameScreen;
        bond.helpContainer = help;
        bond.toggleScan = scan.GetComponent<UI2DSprite>();
        // scanOn is the very Sprite that Scan starts with. scanOff is a separate Sprite that is
        // drawn nowhere until it is assigned.
        bond.scanOn = bond.toggleScan.sprite2D;
        bond.scanOff = new Sprite("scanOff");
        bond.scanRay = ray;
        bond.radar = radar;
        bond.girlPrefab = marker;
        // Seven sets of four sprites named "girlS.I". For example, sets[1][0] is "girl2.1", and
        // sets[0] becomes itemsType1.
        Sprite[][] sets = Enumerable.Range(1, 7).Select(s => Enumerable.Range(1, 4).Select(i => new Sprite("girl" + s + "." + i)).ToArray()).ToArray();
        bond.itemsType1 = sets[0];
        bond.itemsType2 = sets[1];
        bond.itemsType3 = sets[2];
        bond.itemsType4 = sets[3];
        bond.itemsType5 = sets[4];
        bond.itemsType6 = sets[5];
        bond.itemsType7 = sets[6];
        // Starts as an empty list.
        bond.listGirls = new List<Sprite>();
        // The same List object as slots, not a copy, so the tests can see which slots are taken
        // out of it and put back.
        bond.girlsOnRadar = slots;
        bond.itemsTypeMain = Enumerable.Range(1, 7).Select(s => new Sprite("main" + s)).ToArray();
        bond.arrowEmpty = arrow;
        bond.arrowSpr = arrow.GetComponent<UI2DSprite>();
        // First throws InvalidOperationException when no WAV named radar is under Resources/Sounds
        // beside the build, so the scene needs that file.
        bond.radarSound = Resources.LoadAll("Sounds").OfType<AudioClip>().First(c => c.name == "radar");
        // A marker lasts less than three intervals, so at most three of the four slots and sprites are taken.
        bond.speed = 0.05f;
        bond.interval = 2;

        GameObject ads = Make("Ads", null, 0, 0);
        ads.AddComponent<AdMob>().interstitialUnitId = "example-interstitial";

        // Show prints the screen in this order of roots.
        roots = new[] { levelSelectScreen, gameScreen, help, link, arrow, prefabs, audio, levelSelect, game, ads };
        return roots;
    }

    // An object at a world position under its parent, drawn with a blank sprite when it is given a sprite name.
    private static GameObject Make(string name, GameObject parent, float x, float y, string sprite = null)
    {
        var go = new GameObject(name);
        // The parent is set before the position, so the position given to Make is a world
        // position. For example, Slot1 at (200, 0) under Radar at the origin gets local (200, 0).
        go.transform.parent = parent ? parent.transform : null;
        go.transform.position = new Vector3(x, y, 0);
        if (sprite != null)
            go.AddComponent<UI2DSprite>().sprite2D = new Sprite(sprite);
        return go;
    }
}
