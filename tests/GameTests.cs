/*
 * Drives the example's scene through the same text commands that the example reads from standard
 * input, and checks object state and printed output. Each test's constructor captures the console,
 * reloads the scene and runs one frame. The tests then send lines through Program.Run, advance
 * time with "wait", and read the scripts' static Instance fields and the scene's objects. Printed
 * lines from the stubs, such as "[ads]", "[browser]", "[audio]" and "Warning:", are what several
 * assertions look for.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, on the scene that the example loads, tapped as the example taps. The engine is one
// static world, so the tests of this one class run one at a time.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test reads only its own output.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Scene.Load();
        // One frame at the example's step runs Awake and Start before any tap, as the example
        // does.
        EngineLoop.Frame(1f / 30);
    }

    /// <summary>
    /// Going through Program.Run means a thrown exception prints "Error: ..." instead of failing
    /// the test. The audio test checks the output for it.
    /// </summary>
    private static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    [Fact]
    public void LevelSelectWrapsAroundAndLoadsTheChosenLevel()
    {
        GameObject[] levels = BondSelectLevel.Instance.levels;
        Run("LevelSelect SwitchLeft");
        Assert.Equal(new[] { false, false, false, false, true }, levels.Select(l => l.activeSelf));
        Run("LevelSelect SwitchRight");
        Assert.Equal(new[] { true, false, false, false, false }, levels.Select(l => l.activeSelf));

        Run("LevelSelect SetLevel3", "LevelSelect LoadLevel");
        // Find skips inactive objects, so null means the level-select screen is no longer active.
        Assert.NotNull(GameObject.Find("GameScreen"));
        Assert.Null(GameObject.Find("LevelSelectScreen"));
        // Equal compares the array and the list element by element, in order.
        Assert.Equal(BondGame.Instance.itemsType3, BondGame.Instance.listGirls);
    }

    [Fact]
    public void ScanButtonTogglesRayButtonAndRadarLoop()
    {
        BondGame game = BondGame.Instance;
        AudioSource loop = BondAudioPlayer.Instance.loopSoundSource;
        Run("LevelSelect LoadLevel", "Game ToggleScan");
        Assert.True(game.scanRay.activeSelf);
        Assert.Same(game.scanOff, game.toggleScan.sprite2D);
        Assert.True(loop.isPlaying);

        Run("Game ToggleScan");
        Assert.False(game.scanRay.activeSelf);
        Assert.Same(game.scanOn, game.toggleScan.sprite2D);
        Assert.False(loop.isPlaying);
    }

    [Fact]
    public void ScanningSpawnsMarkersThatExpireWhileFreeSlotsOrbit()
    {
        BondGame game = BondGame.Instance;
        GameObject[] slots = game.girlsOnRadar.ToArray();
        Vector3[] before = slots.Select(s => s.transform.position).ToArray();
        // "wait 2.1" at a 1/30 s step rounds to 63 frames, just past one 2 s interval, so exactly
        // one marker has been placed.
        Run("LevelSelect SetLevel2", "LevelSelect LoadLevel", "Game ToggleScan", "wait 2.1");

        // The slot holding the marker is the one taken out of girlsOnRadar.
        GameObject slot = slots.Single(s => !game.girlsOnRadar.Contains(s));
        Transform marker = slot.transform.Cast<Transform>().Single();
        Sprite sprite = marker.Cast<Transform>().Single().GetComponent<UI2DSprite>().sprite2D;
        Assert.Same(game.itemsTypeMain[1], marker.GetComponent<UI2DSprite>().sprite2D);
        Assert.Contains(sprite, game.itemsType2);
        Assert.DoesNotContain(sprite, game.listGirls);
        for (int i = 0; i < slots.Length; i++)
            if (slots[i] != slot)
            {
                // 200 is the slot distance set by Scene. Free slots must have moved while keeping
                // that radius within 0.01.
                Assert.Equal(200, (slots[i].transform.position - game.radar.transform.position).magnitude, 0.01);
                Assert.NotEqual(before[i], slots[i].transform.position);
            }

        Run("wait 5.2");
        // The stub's == makes a destroyed object equal null, so this checks that the marker
        // expired after its duration of 5.
        Assert.True(marker == null);
        Assert.Contains(sprite, game.listGirls);
        Assert.Contains(slot, game.girlsOnRadar);
    }

    [Fact]
    public void TappedMarkerGrowsAndTheArrowShowsItsDistance()
    {
        // "wait 4.2" is 126 frames, past two intervals, so at least two girls can be found.
        Run("LevelSelect LoadLevel", "Game ToggleScan", "wait 4.2");
        string[] girls = Enumerable.Range(1, 4).Select(i => "GameScreen/Radar/Slot" + i + "/Marker(Clone)/Girl").Where(p => GameObject.Find(p)).ToArray();
        Transform first = GameObject.Find(girls[0]).transform, second = GameObject.Find(girls[1]).transform;
        ArrowScript arrow = ArrowScript.Instance;

        // "wait 0.6" is 18 frames, more than the 15 the 0.5 s tween needs to reach scale 2.
        Run(girls[0] + " EnabledItem", "wait 0.6");
        Assert.Equal(2, first.localScale.x);
        Assert.True(arrow.distContainer.activeSelf);
        Assert.InRange(int.Parse(arrow.distLabel.text), 0, 999);
        Vector3 toMarker = first.position - arrow.transform.position;
        // The expected angle is brought into 0 to 360, the range that eulerAngles returns.
        Assert.Equal((Math.Atan2(toMarker.y, toMarker.x) * 180 / Math.PI + 360) % 360, arrow.transform.eulerAngles.z, 0.1);

        Run(girls[1] + " EnabledItem", "wait 0.6");
        Assert.Equal(1, first.localScale.x);
        Assert.Equal(2, second.localScale.x);

        Run(girls[1] + " EnabledItem", "wait 0.6");
        Assert.Equal(1, second.localScale.x);
        Assert.False(arrow.distContainer.activeSelf);

        // Clearing with an item that is not the enlarged one keeps it, so the next tap still shrinks it.
        Run(girls[0] + " EnabledItem");
        BondGame.Instance.ClearLastToggleViewItem(second.GetComponent<ToggleViewItem>());
        Run(girls[1] + " EnabledItem", "wait 0.6");
        Assert.Equal(1, first.localScale.x);
    }

    [Fact]
    public void ShowBannerShowsAnInterstitialEachTime()
    {
        Run("Game ShowBanner", "Game ShowBanner");
        // Each show prints once because the stub's load succeeds at once, so the interstitial
        // requested after a show is already loaded.
        Assert.Equal(2, output.ToString().Split('\n').Count(l => l.StartsWith("[ads] interstitial")));
    }

    [Fact]
    public void LinkOpensItsUrlAndCloseHelpShowsTheGame()
    {
        Run("Link OnClick", "Game CloseHelp");
        Assert.Contains("[browser] opens " + GameObject.Find("Link").GetComponent<BondOpenUrl>().andoidURL, output.ToString());
        Assert.True(BondGame.Instance.gameContainer.activeSelf);
        Assert.False(BondGame.Instance.helpContainer.activeSelf);
    }

    [Fact]
    public void AudioPlayerPlaysLoopsMutesAndWarns()
    {
        BondAudioPlayer player = BondAudioPlayer.Instance;
        // Two plays in a row are expected to print "plays radar once" only a single time.
        Run("Audio PlaySound radar", "Audio PlaySound radar");
        Assert.Single(output.ToString().Split('\n'), l => l.Contains("plays radar once"));

        // With 1 as the second argument, the loop is expected to start only after about a second.
        // StopLoopSound before then keeps it from starting.
        Run("Audio PlayLoopSound radar 1", "wait 0.5");
        Assert.False(player.loopSoundSource.isPlaying);
        Run("Audio StopLoopSound", "wait 1");
        Assert.False(player.loopSoundSource.isPlaying);
        Run("Audio PlayLoopSound radar 1", "wait 1.1");
        Assert.True(player.loopSoundSource.isPlaying);

        // A third word is expected to make a separate LoopSoundObject_extra under Audio, which
        // StopLoopSound with that name removes.
        Run("Audio PlayLoopSound radar 0 extra", "Audio SetLoopVolume 0.5");
        AudioSource extra = GameObject.Find("Audio/LoopSoundObject_extra").GetComponent<AudioSource>();
        Assert.True(extra.loop && extra.isPlaying);
        Assert.Equal(0.5f, extra.volume);
        Run("Audio StopLoopSound extra");
        Assert.Null(GameObject.Find("Audio/LoopSoundObject_extra"));

        Run("Audio MuteSounds true");
        Assert.All(player.sources, s => Assert.True(s.mute));

        // A left-out clip argument reaches PlaySound as its default or null, and an unknown name
        // makes a zero-length clip of that name through Program.Parse.
        Run("Audio PlaySound", "Audio PlayLoopSound unknown");
        Assert.Contains("Warning: Audioclip not attached to script", output.ToString());
        Assert.Contains("Warning: Can't find audioclip with name : unknown", output.ToString());
        Assert.DoesNotContain("Error", output.ToString());
    }
}
