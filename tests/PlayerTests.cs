/*
 * Checks the rolling-ball player and the level around it frame by frame, through key presses on
 * Input and assertions on the player's rigidbody, sounds, effects and saved progress. Each test
 * builds a level with Level.Build, which supplies the player, camera rig, spawner, floor and cake,
 * and then lets Host.Frame run their scripts. Spawner settings are changed before the first frame
 * so the player picks them up when the level starts. Deaths, wins and warps are followed until a
 * scene loads, and the MusicOverlap object shows whether the level music was carried across.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    [Fact]
    public void LevelStartDetachesTheRigAndTakesTheSpawnersSettings()
    {
        // The picker sits at height 1, which should give the ball its first colour material.
        GameObject picker = new GameObject("ColorPicker");
        picker.transform.position = new Vector3(0, 1, 0);
        // A MusicOverlap carried over from an earlier load should replace the level's own Music
        // object and take the name Music.
        GameObject overlap = new GameObject("MusicOverlap");
        Level level = Level.Build(3, "level 4");
        // Set before the first frame so the player copies them at startup: fall height −50 and all
        // three media flags, alongside level 3 and next level 4 from the build.
        level.spawner.playerFallDistance = -50;
        (level.spawner.playerStartInWater, level.spawner.playerStartInSlime, level.spawner.playerStartInSea) = (true, true, true);
        GameObject music = GameObject.Find("Music");
        Host.Frame();

        // Both the player and the camera rig end up without a parent.
        Assert.Null(level.jessica.transform.parent);
        Assert.Null(level.camHand.transform.parent);
        Assert.Equal("level 3", level.spawner.titleText.text);
        Assert.True(level.spawner.canvasMenu.activeSelf && level.spawner.canvasOverlay.activeSelf);
        Assert.Equal((3, "level 4", -50), (level.player.currentLevelNumber, level.player.nextLevel, level.player.fall));
        Assert.True(level.player.inWater && level.player.inSlime && level.player.inSea);
        // Level start also sets gravity to −25 on the y axis.
        Assert.Equal(-25, Physics.gravity.y);
        Assert.Same(level.player.color1, level.player.rendy.material);
        Assert.Same(overlap, level.player.audioMusic);
        Assert.Equal("Music", overlap.name);
        // Compared with == null so the destroyed Music object counts as null.
        Assert.True(music == null);
    }

    [Fact]
    public void RollingWaitsForAKeyThenFollowsTheCamerasFlatForwardAndRight()
    {
        Level level = Level.Build(1, "level 2");
        // Yaw 90 turns the camera's flat forward to +x and its right to −z, so w should drive
        // along x and a along +z. The 30 degree pitch must not tilt rolling.
        level.camHand.transform.rotation = Quaternion.Euler(new Vector3(30, 90, 0));
        // Without a key, the ball stays at its spawn point for ten frames.
        Host.Frame(10);
        Assert.Equal(new Vector3(0, 0.5f, 0), level.jessica.transform.position);

        Input.Press("w");
        Host.Frame(10);
        Vector3 v = level.player.rb.velocity;
        // The velocity lies along x alone, which shows the pitch is dropped for rolling.
        Assert.True(v.x > 3 && System.Math.Abs(v.z) < 0.01f && System.Math.Abs(v.y) < 0.01f);
        Input.Release("w");
        Input.Press("a");
        Host.Frame(20);
        Assert.True(level.player.rb.velocity.z > 3);
        // Left shift brakes: five frames later, speed must be below 60% of the speed just before.
        Input.Press("left shift");
        float speed = level.player.rb.velocity.magnitude;
        Host.Frame(5);
        Assert.True(level.player.rb.velocity.magnitude < speed * 0.6f);
    }

    [Fact]
    public void SwimmingFollowsTheCamerasForwardAndMediaSetDragAndGravity()
    {
        Level level = Level.Build(1, "level 2");
        level.spawner.playerStartInWater = true;
        // A 30 degree pitch tilts forward to about (0, −0.5, 0.87), so swimming with w sinks as
        // well. The y/z ratio is about −0.58, below the −0.5 bound.
        level.camHand.transform.rotation = Quaternion.Euler(new Vector3(30, 0, 0));
        level.jessica.transform.position = new Vector3(0, 5, 0);
        Input.Press("w");
        Host.Frame(10);
        Vector3 v = level.player.rb.velocity;
        Assert.True(v.z > 1 && v.y < -0.5f * v.z);
        // In water, gravity is off and drag is 1.
        Assert.Equal((false, 1f), (level.player.rb.useGravity, level.player.rb.drag));

        // The flags are switched one at a time and each frame must give its medium's values: slime
        // gives no gravity and drag 3, sea gives gravity and 0.5, stars give no gravity and 0.5.
        level.player.inWater = false;
        level.player.inSlime = true;
        Host.Frame();
        Assert.Equal((false, 3f), (level.player.rb.useGravity, level.player.rb.drag));
        level.player.inSlime = false;
        level.player.inSea = true;
        Host.Frame();
        Assert.Equal((true, 0.5f), (level.player.rb.useGravity, level.player.rb.drag));
        level.player.inSea = false;
        level.player.inStars = true;
        Host.Frame();
        Assert.Equal((false, 0.5f), (level.player.rb.useGravity, level.player.rb.drag));
    }

    [Fact]
    public void JumpingOnTheGroundClimbingAndDashing()
    {
        Level level = Level.Build(1, "level 2");
        Host.Frame();
        // Space on the ground sets y velocity to exactly 10 in one frame, plays the jump clip and
        // emits 25 jump particles.
        Input.Press("space");
        Host.Frame();
        Assert.Equal(10, level.player.rb.velocity.y);
        Assert.Same(level.player.audioJump, LastSound(level.player.camAudio));
        Assert.Equal(25, level.player.jumpEffect.emitted);
        Host.Frame(10);
        // After ten frames, gravity has pulled the jump below 10.
        Assert.True(level.player.rb.velocity.y < 10);

        Input.Release("space");
        // A Climb-tagged wall stands beside the ball. After 50 frames to settle, w alone gives
        // another 10 upward.
        Box("Wall", new Vector3(1, 0.5f, 0)).tag = "Climb";
        Host.Frame(50);
        Input.Press("w");
        Host.Frame();
        Assert.Equal(10, level.player.rb.velocity.y);

        // The dash needs dashIsAThing; the click gives about 40 along z, the camera's unrotated
        // forward, within two frames, and plays the dash clip.
        level.player.dashIsAThing = true;
        Input.Press("mouse 0");
        Host.Frame(2);
        Assert.Equal(40, level.player.rb.velocity.z, 0.5f);
        Assert.Same(level.player.audioDash, LastSound(level.player.camAudio));
    }

    [Fact]
    public void GroundUnderAHotSurfaceGivesNoJump()
    {
        Level level = Level.Build(1, "level 2");
        // The floor is lowered and made Hot, with a plain box beside the ball; space must not give
        // the 10 jump, and the player must stay alive.
        level.floor.transform.position = new Vector3(0, -0.6f, 0);
        level.floor.AddComponent<Hot>();
        Box("Wall", new Vector3(1, 0.5f, 0));
        Host.Frame();
        Input.Press("space");
        Host.Frame();
        Assert.True(level.player.alive);
        Assert.NotEqual(10, level.player.rb.velocity.y);
    }

    [Fact]
    public void DyingFadesToBlackAndReloadsTheLevelKeepingItsMusic()
    {
        Level level = Level.Build(1, "level 2");
        Host.Frame();
        // Die acts at once: the sound plays, the death effect and explosion trigger come on, and
        // the ball's renderer and collider go off.
        level.player.Die();
        Assert.Same(level.player.audioDie1, LastSound(level.player.camAudio));
        Assert.True(level.player.deathEffect.activeSelf && level.player.explosionTrigger.activeSelf);
        Assert.False(level.player.rend.activeSelf || level.jessica.GetComponent<Collider>().enabled);
        // 37 frames later, the black overlay's alpha still reads 0.
        Host.Frame(37);
        Assert.Equal(0, level.player.overlayBlack.color.a);
        // Within 30 more frames the player object is destroyed and level 1 reloads, with the music
        // kept as MusicOverlap.
        FrameUntil(() => level.jessica == null, 30);
        Assert.Equal("level 1", Application.loadedLevelName);
        Assert.True(level.floor == null);
        Assert.NotNull(GameObject.Find("MusicOverlap"));
    }

    [Fact]
    public void FallingBelowTheFallHeightShowsTheAngelAndDiesLater()
    {
        Level level = Level.Build(1, "level 2");
        // With fall height −2 and the floor destroyed, s rolls the ball off so it drops below that
        // height.
        level.spawner.playerFallDistance = -2;
        Object.Destroy(level.floor);
        Input.Press("s");
        FrameUntil(() => level.player.angel.activeSelf);
        Assert.Same(level.player.audioFall, LastSound(level.player.camAudio));
        // 70 frames on, the player is still alive and the camera has pulled back beyond distance
        // 20; ten frames later the player is dead.
        Host.Frame(70);
        Assert.True(level.player.alive);
        Assert.True(level.camHand.GetComponent<UltimateOrbitCamera>().distance > 20);
        Host.Frame(10);
        Assert.False(level.player.alive);
    }

    [Fact]
    public void RollingOntoTheCakeWinsAndLoadsTheNextLevel()
    {
        Level level = Level.Build(1, "level 2");
        // MirrorOnly on the cake should swap its visible and invisible parts on a win.
        MirrorOnly mirror = level.cake.AddComponent<MirrorOnly>();
        mirror.rendsVisible = Level.Child("Visible", level.cake, Vector3.zero, false);
        mirror.rendsInvisible = Level.Child("Invisible", level.cake, Vector3.zero);
        Input.Press("w");
        FrameUntil(() => level.player.won);
        // Winning level 1 raises progress to 2 and saves win1.
        Assert.Equal(2, PlayerPrefs.GetInt("progress", 1));
        Assert.Equal(1, PlayerPrefs.GetInt("win1", 0));
        Assert.True(level.cam.GetComponent<Grayscale>().enabled && level.player.win.activeSelf);
        Assert.True(mirror.rendsVisible.activeSelf && !mirror.rendsInvisible.activeSelf);
        Host.Frame(50);
        // After 50 frames, the white overlay's alpha reads 0.
        Assert.Equal(0, level.player.overlayWhite.color.a);
        FrameUntil(() => Application.loadedLevelName != "level 1", 50);
        Assert.Equal("level 2", Application.loadedLevelName);
        // Without musicOverlapToNextLevel, the music is not carried into level 2.
        Assert.Null(GameObject.Find("MusicOverlap"));
    }

    [Fact]
    public void WinningKeepsTheMusicWhereTheSpawnerSaysAndNeverLowersProgress()
    {
        // Winning level 1 would give progress 2, which is below the saved 5, so 5 must remain.
        PlayerPrefs.SetInt("progress", 5);
        Level level = Level.Build(1, "level 2");
        level.spawner.musicOverlapToNextLevel = true;
        Host.Frame();
        level.player.Win();
        FrameUntil(() => Application.loadedLevelName != "level 1");
        Assert.Equal(5, PlayerPrefs.GetInt("progress", 1));
        Assert.NotNull(GameObject.Find("MusicOverlap"));
    }

    [Fact]
    public void TouchingACakeColaWarpsToTheWarpZone()
    {
        Level level = Level.Build(4, "level 5");
        // The cake becomes a CakeCola with its Cake removed, so touching it warps instead of
        // winning.
        level.cake.AddComponent<CakeCola>();
        Object.Destroy(level.cake.GetComponent<Cake>());
        SimplePixelizer pixelizer = level.cam.GetComponent<SimplePixelizer>();
        Input.Press("w");
        FrameUntil(() => level.player.warp);
        // One warp from level 4 adds one to warpTotal and marks warp4.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("warpTotal", 0), PlayerPrefs.GetInt("warp4", 0)));
        Assert.True(pixelizer.enabled);
        Host.Frame(100);
        // After 100 frames pixelation has risen to about 21; it reads 32 once the warp zone has
        // loaded.
        Assert.Equal(21, pixelizer.pixelize, 0.5f);
        FrameUntil(() => Application.loadedLevelName != "level 1");
        Assert.Equal("warp zone", Application.loadedLevelName);
        Assert.Equal(32, pixelizer.pixelize);
    }

    [Fact]
    public void AWarpIsCountedOnce()
    {
        // warp4 is already set, so level 4's warp has been counted, and two more Warp calls leave
        // warpTotal at 3.
        PlayerPrefs.SetInt("warp4", 1);
        PlayerPrefs.SetInt("warpTotal", 3);
        Level level = Level.Build(4, "level 5");
        Host.Frame();
        level.player.Warp();
        level.player.Warp();
        Assert.Equal(3, PlayerPrefs.GetInt("warpTotal", 0));
    }

    [Fact]
    public void WarpZoneColasAndOldPortalsWarpBackToTheirLevelAndStopTheWarpZoneMusic()
    {
        // The warp-zone cola and the old portal are run in turn, each from a fresh warp-zone
        // scene.
        foreach (bool portal in new[] { false, true })
        {
            Host.Reset("warp zone");
            GameObject manager = new GameObject("MusicManager");
            Level level = Level.Build(0, "warp zone");
            if (portal)
                level.cake.AddComponent<PortalOld>().level = "level 7";
            else
                level.cake.AddComponent<CakeColaWarpZone>().levelName = "level 7";
            Object.Destroy(level.cake.GetComponent<Cake>());
            Input.Press("w");
            FrameUntil(() => level.player.warp);
            // Warping out turns off the warp zone's MusicManager and adds nothing to warpTotal.
            Assert.False(manager.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("warpTotal", 0));
            FrameUntil(() => Application.loadedLevelName != "warp zone");
            Assert.Equal("level 7", Application.loadedLevelName);
        }
    }

    [Fact]
    public void CollisionsGiveParticlesBySpeedAndASoundBySurface()
    {
        (string tag, float speed, int particles, string sound)[] cases =
        {
            ("Untagged", 60, 25, "hard"), ("Untagged", 30, 10, "soft"), ("Digital", 60, 25, "digital"),
            ("Grass", 60, 25, "grass hard"), ("Climb", 30, 10, "grass soft"), ("Meat", 10, 0, "meat"),
            ("Forcefield", 10, 0, "forcefield"), ("Blob", 60, 25, null), ("Untagged", 10, 0, null)
        };
        // Each case gives the floor tag, the downward impact speed, the expected hit particles and
        // the expected clip name, null for no sound. Speed 60 gives 25 particles, 30 gives 10 and
        // 10 gives none; Meat and Forcefield still sound at 10, while Blob stays silent at 60.
        foreach (var c in cases)
        {
            // Reset for each case so sounds and particles from the previous case don't count.
            Host.Reset("level 1");
            Level level = Level.Build(1, "level 2");
            PlayerMove p = level.player;
            // Named clips let the expected sound be matched by name.
            p.audioHitHard = new AudioClip { name = "hard" };
            p.audioHitSoft = new AudioClip { name = "soft" };
            p.audioHitDigital = new AudioClip { name = "digital" };
            p.audioHitGrassHard = new AudioClip { name = "grass hard" };
            p.audioHitGrassSoft = new AudioClip { name = "grass soft" };
            p.audioHitMeat = new AudioClip { name = "meat" };
            p.audioHitForcefield = new AudioClip { name = "forcefield" };
            level.floor.tag = c.tag;
            // The ball is lifted to height 2 and d is held for a frame. Its velocity is then set
            // to the case speed straight down, and frames run until y velocity rises above −1, at
            // most 20.
            level.jessica.transform.position = new Vector3(0, 2, 0);
            Input.Press("d");
            Host.Frame();
            p.rb.velocity = new Vector3(0, -c.speed, 0);
            FrameUntil(() => p.rb.velocity.y > -1, 20);
            Assert.Equal(c.particles, p.hitEffect.emitted);
            Assert.Equal(c.sound, LastSound(p.camAudio)?.name);
        }
    }

    [Fact]
    public void TouchingAForcefieldPutsItsParticlesAtTheContact()
    {
        Level level = Level.Build(1, "level 2");
        // With a Forcefield floor under the ball, the contact particles emit at 25 after two
        // frames and sit at y 0, the contact point.
        level.floor.tag = "Forcefield";
        Host.Frame(2);
        ParticleSystem particles = level.player.forcefieldCollisionParticles.GetComponent<ParticleSystem>();
        Assert.Equal(25, particles.emissionRate);
        Assert.Equal(0, level.player.forcefieldCollisionParticles.transform.position.y, 2);
        // Lifting the ball off the floor stops the emission.
        level.jessica.transform.position = new Vector3(0, 3, 0);
        Host.Frame();
        Assert.Equal(0, particles.emissionRate);
    }

    [Fact]
    public void TheTutorialHidesEachHintOnceUsedAndThenShowsTheGroup()
    {
        Level level = Level.Build(1, "level 2");
        // Tutorial mode and the group and hint objects are all in place before the first frame,
        // which hides the group.
        level.spawner.tutorialLevel = true;
        GameObject group = new GameObject("GroupActivate");
        GameObject[] texts = { new GameObject("TextWasd"), new GameObject("TextLook"), new GameObject("TextJump"), new GameObject("TextBrake") };
        Host.Frame();
        Assert.False(group.activeSelf);
        // All the movement, jump and brake keys pressed at once hide their hints; the look hint
        // needs the camera to move.
        foreach (string key in new[] { "w", "a", "s", "d", "space", "left shift" })
            Input.Press(key);
        Host.Frame(3);
        Assert.False(texts[0].activeSelf || texts[2].activeSelf || texts[3].activeSelf);
        Assert.True(texts[1].activeSelf && !group.activeSelf);
        // A 50 degree turn of the rig hides the look hint, and with every hint gone, the group
        // shows.
        level.camHand.transform.Rotate(new Vector3(0, 50, 0));
        Host.Frame();
        Assert.False(texts[1].activeSelf);
        Assert.True(group.activeSelf);
    }
}
