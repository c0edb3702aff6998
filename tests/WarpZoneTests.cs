/*
 * Checks that the warp zone reflects saved progress: which cans, discs, colours, portals, hint
 * texts and terminal it shows, as well as its pull-back, colour pickers and music players.
 * BuildWarpZone creates the picker, a Jessica body and a WarpZone, and fills its numbered text and
 * portal fields by reflection. Saved keys go in first, and one frame later the active flags are
 * compared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WarpZoneTests : Scene
{
    /// <summary>
    /// pick sets the ColorPicker's height, which marks the colour currently chosen. Jessica is
    /// created only when missing, so a level built first keeps its own player.
    /// </summary>
    static WarpZone BuildWarpZone(int pick)
    {
        new GameObject("ColorPicker").transform.position = new Vector3(0, pick, 0);
        if (!GameObject.Find("Jessica"))
            new GameObject("Jessica").AddComponent<Rigidbody>().useGravity = false;
        WarpZone zone = new GameObject("WarpZone").AddComponent<WarpZone>();
        (zone.cans, zone.cds, zone.colors, zone.terminal) = (Objects(37), Objects(21), Objects(11), Objects(1)[0]);
        // Fields are found by the names text10 to text36 and portal5 to portal36; texts start
        // active and portals inactive, so every change the zone makes shows.
        foreach (string name in new[] { "10", "15", "20", "25", "30", "35", "36" })
            typeof(WarpZone).GetField("text" + name).SetValue(zone, Objects(1, true)[0]);
        foreach (string name in new[] { "5", "10", "15", "20", "25", "30", "35", "36" })
            typeof(WarpZone).GetField("portal" + name).SetValue(zone, Objects(1)[0]);
        return zone;
    }

    [Fact]
    public void TheWarpZoneShowsWhatTheSaveHasAndOpensPortalsByWarps()
    {
        foreach (string key in new[] { "warp3", "cd2", "color4", "color6" })
            PlayerPrefs.SetInt(key, 1);
        // warpTotal 4 opens the first four portals, 5 to 20, and hides texts 10 to 20, leaving
        // texts 25 to 36 up.
        PlayerPrefs.SetInt("warpTotal", 4);
        WarpZone zone = BuildWarpZone(6);
        Host.Frame();
        // warp3 shows can 3 alone.
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 37).Where(i => zone.cans[i].activeSelf));
        // cd2 shows disc 2, and disc 20 shows as well with this save.
        Assert.Equal(new[] { 2, 20 }, Enumerable.Range(0, 21).Where(i => zone.cds[i].activeSelf));
        // color4 shows colour 4 and colour 0 also shows, while colour 6, the current pick at
        // height 6, stays hidden even though color6 is saved.
        Assert.Equal(new[] { 0, 4 }, Enumerable.Range(0, 11).Where(i => zone.colors[i].activeSelf));
        Assert.Equal(new[] { true, true, true, true, false, false, false, false }, new[] { zone.portal5, zone.portal10, zone.portal15, zone.portal20, zone.portal25, zone.portal30, zone.portal35, zone.portal36 }.Select(p => p.activeSelf));
        Assert.Equal(new[] { false, false, false, true, true, true, true }, new[] { zone.text10, zone.text15, zone.text20, zone.text25, zone.text30, zone.text35, zone.text36 }.Select(t => t.activeSelf));
        Assert.False(zone.terminal.activeSelf);
    }

    [Fact]
    public void PortalsStayClosedOnceWarpedAndTheLastOpensAtTenWarps()
    {
        // Levels 5 and 10 are already warped, so their portals stay closed and text10 hides. With
        // nine warps portal 35 is open but portal 36 is not.
        PlayerPrefs.SetInt("warp5", 1);
        PlayerPrefs.SetInt("warp10", 1);
        PlayerPrefs.SetInt("warpTotal", 9);
        WarpZone zone = BuildWarpZone(0);
        Host.Frame();
        Assert.False(zone.portal5.activeSelf || zone.portal10.activeSelf || zone.text10.activeSelf || zone.portal36.activeSelf);
        Assert.True(zone.portal35.activeSelf && zone.text36.activeSelf);

        Host.Reset("warp zone");
        // Ten warps open portal 36 and hide its text; colour 0 stays hidden with the picker at
        // height 0.
        PlayerPrefs.SetInt("warpTotal", 10);
        zone = BuildWarpZone(0);
        Host.Frame();
        Assert.True(zone.portal36.activeSelf);
        Assert.False(zone.text36.activeSelf || zone.colors[0].activeSelf);
    }

    [Fact]
    public void EverythingDoneShowsTheColourDimensionsAndTheTerminal()
    {
        foreach (bool missingOne in new[] { true, false })
        {
            Host.Reset("warp zone");
            // Every win, warp, cd and color key from 1 to 36 is saved. Disc 19 must show in both
            // runs, and the terminal only when color10 is kept.
            for (int i = 1; i <= 36; i++)
                foreach (string key in new[] { "win", "warp", "cd", "color" })
                    PlayerPrefs.SetInt(key + i, 1);
            if (missingOne)
                PlayerPrefs.SetInt("color10", 0);
            WarpZone zone = BuildWarpZone(0);
            Host.Frame();
            Assert.True(zone.cds[19].activeSelf);
            Assert.Equal(!missingOne, zone.terminal.activeSelf);
        }
    }

    [Fact]
    public void TheWarpZonePullsAPlayerBackBeyond250()
    {
        WarpZone zone = BuildWarpZone(0);
        Rigidbody player = GameObject.Find("Jessica").GetComponent<Rigidbody>();
        // At z 240 nothing pulls. At z 260 the pull sets velocity z to −260 × 5 × 0.02 = −26.
        player.transform.position = new Vector3(0, 0, 240);
        Host.Frame(2);
        Assert.Equal(Vector3.zero, player.velocity);
        player.transform.position = new Vector3(0, 0, 260);
        Host.Frame();
        Assert.Equal(-260 * 5 * 0.02f, player.velocity.z, 2);
    }

    [Fact]
    public void APickerColoursJessicaRemembersItAndShowsThePreviousPickAgain()
    {
        Level level = Level.Build(0, "warp zone");
        level.player.color3 = new Material();
        // The ColorPicker starts at height 1, the earlier pick.
        new GameObject("ColorPicker").transform.position = new Vector3(0, 1, 0);
        // The trigger overlaps the ball's spawn, so the first frame enters it.
        WarpZoneColorPicker picker = Trigger("Picker", new Vector3(0, 0.5f, 0.5f), new Vector3(1, 1, 1)).AddComponent<WarpZoneColorPicker>();
        (picker.colorId, picker.colors) = (3, Objects(11));
        Host.Frame();
        // Entering puts colour 3 on the ball, moves the picker to height 3, shows colour 1 (the
        // previous pick) and hides the picker itself.
        Assert.Same(level.player.color3, level.player.rendy.material);
        Assert.Equal(3, GameObject.Find("ColorPicker").transform.position.y);
        Assert.True(picker.colors[1].activeSelf);
        Assert.False(picker.gameObject.activeSelf);
    }

    [Fact]
    public void EnteringAMusicPlayerSwitchesTheTrack()
    {
        Level level = Level.Build(0, "warp zone");
        WarpZoneMusicManager manager = new GameObject("MusicManager").AddComponent<WarpZoneMusicManager>();
        manager.musicPlayer = new GameObject("WarpMusic");
        manager.musicPlayerAudio = manager.musicPlayer.AddComponent<AudioSource>();
        // All 21 players start active and claim to be playing, so the test can see the manager
        // clear the others.
        manager.musicPlayers = Objects(21, true);
        foreach (GameObject player in manager.musicPlayers)
            player.AddComponent<WarpZoneMusicPlayer>().trackPlaying = true;
        // Player 7 becomes a trigger over the ball's spawn, so the first frame enters it.
        GameObject entered = manager.musicPlayers[7];
        entered.transform.position = new Vector3(0, 0.5f, 0.5f);
        entered.AddComponent<Collider>().isTrigger = true;
        WarpZoneMusicPlayer music = entered.GetComponent<WarpZoneMusicPlayer>();
        (music.trackPlaying, music.track, music.vol) = (false, new AudioClip(), 0.3f);
        Host.Frame();
        Assert.Equal((music.track, 0.3f), (manager.musicPlayerAudio.clip, manager.musicPlayerAudio.volume));
        Assert.True(music.trackPlaying && manager.musicPlayer.activeSelf);
        // Among players 1 to 20 only one still plays, which must be player 7; player 0 is not
        // checked.
        Assert.Single(manager.musicPlayers.Skip(1), p => p.GetComponent<WarpZoneMusicPlayer>().trackPlaying);
    }
}
