/*
 * Checks the level's moving and environmental pieces against the player and a Movable box:
 * launchers, conveyors, sea, slime and forcefield balls, flickering and cycling decorations,
 * spawners and mirror objects. MakeMovable gives a collider box its own rigidbody, so the tests
 * can see both the player and an ordinary object enter each volume. Volumes are triggers placed
 * over the spawn point so the first frames put the ball inside; later moves of the volume or the
 * ball test the exit.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
    static Movable MakeMovable(Vector3 position)
    {
        // Movable's rb is assigned by hand because the tests read it right after.
        Movable movable = Box("Movable", position).AddComponent<Movable>();
        movable.rb = movable.gameObject.AddComponent<Rigidbody>();
        return movable;
    }

    [Fact]
    public void AcceleratorsLaunchOnceASecondConveyorsDriftAndSurfacesBoost()
    {
        Level level = Level.Build(1, "level 2");
        // The trigger stands 400 tall over the spawn, and the Movable at x 1.5 is inside it too.
        Accelerator accelerator = Trigger("Accelerator", new Vector3(0, 0.5f, 0), new Vector3(4, 400, 4)).AddComponent<Accelerator>();
        accelerator.audioLaunch = new AudioClip();
        Movable movable = MakeMovable(new Vector3(1.5f, 0.5f, 0));
        Host.Frame(3);
        // Within three frames the launch sets y velocity to about 99.5 on the ball and above 99 on
        // the box, which also flags launching.
        Assert.Equal(99.5f, level.player.rb.velocity.y, 1);
        Assert.True(movable.rb.velocity.y > 99 && movable.launching);
        // Only one launch sound has played after 43 frames, and a second one by frame 63.
        Host.Frame(40);
        Assert.Single(level.player.camAudio.played);
        Host.Frame(20);
        Assert.Equal(2, level.player.camAudio.played.Count);

        Host.Reset("level 1");
        level = Level.Build(1, "level 2");
        // Conveyor reads trans and starParticles, so both are wired before the ball is moved
        // inside at height 5.
        Conveyor conveyor = Trigger("Conveyor", new Vector3(0, 5, 0), new Vector3(4, 4, 4)).AddComponent<Conveyor>();
        (conveyor.trans, conveyor.starParticles) = (conveyor.transform, conveyor.gameObject.AddComponent<ParticleSystem>());
        level.jessica.transform.position = new Vector3(0, 5, 0);
        Input.Press("w");
        Host.Frame(3);
        Assert.True(level.player.inStars);
        // Inside the stars, the particle lifetime is set to 4.25 and the ball drifts upward faster
        // than 0.4.
        Assert.Equal(4.25f, conveyor.starParticles.startLifetime);
        Assert.True(level.player.rb.velocity.y > 0.4f);
        // A downward velocity of −5 is cancelled to 0 on the next frame.
        level.player.rb.velocity = new Vector3(0, -5, 0);
        Host.Frame();
        Assert.Equal(0, level.player.rb.velocity.y);
        // Moving the ball out to z 10 clears inStars.
        level.jessica.transform.position = new Vector3(0, 0.5f, 10);
        Host.Frame();
        Assert.False(level.player.inStars);

        // A DirectionalSurface with boostForce 2 on the floor pushes the ball upward faster than 1
        // within two frames.
        level.floor.AddComponent<DirectionalSurface>().boostForce = 2;
        Host.Frame(2);
        Assert.True(level.player.rb.velocity.y > 1);
    }

    [Fact]
    public void TheSeaShowsItsOverlayBelowItsSurfaceAndSetsInSea()
    {
        Level level = Level.Build(1, "level 2");
        // The sea is 2 tall and centred at 0.5, so the ball and the box start inside it.
        Sea sea = Trigger("Sea", new Vector3(0, 0.5f, 0), new Vector3(10, 2, 10)).AddComponent<Sea>();
        (sea.selfAudio, sea.waterTile, sea.audioSplash) = (new GameObject("SeaAudio").AddComponent<AudioSource>(), new GameObject("WaterTile"), new AudioClip());
        sea.splashEffect = new GameObject("Splash").AddComponent<ParticleSystem>();
        Movable movable = MakeMovable(new Vector3(3, 0.5f, 0));
        // Entering gives both bodies inSea and drag 0.5, emits 50 splash particles, plays the
        // splash clip on the camera source and plays the sea's own source once.
        Host.Frame();
        Assert.True(level.player.inSea && movable.inSea);
        Assert.Equal((0.5f, 0.5f), (movable.rb.drag, level.player.rb.drag));
        Assert.Equal(50, sea.splashEffect.emitted);
        Assert.Same(sea.audioSplash, LastSound(level.player.camAudio));
        Assert.Single(sea.selfAudio.played);
        // While the camera is above the sea, the sea overlay stays hidden.
        Assert.False(level.cam.GetComponent<CameraManager>().overlaySea.activeSelf);
        // Raising the sea to y 10 takes both bodies out of its volume, hides the water tile and
        // shows the sea overlay.
        sea.transform.position = new Vector3(0, 10, 0);
        Host.Frame();
        Assert.False(level.player.inSea || movable.inSea || sea.waterTile.activeSelf);
        Assert.True(level.cam.GetComponent<CameraManager>().overlaySea.activeSelf);
        // After a win, the box turns kinematic.
        level.player.Win();
        Host.Frame();
        Assert.True(movable.rb.isKinematic);
    }

    [Fact]
    public void SlimeAndForcefieldBallsShowTheirInsideAroundTheCamera()
    {
        Level level = Level.Build(1, "level 2");
        // The slime is 4 wide over the spawn, so the ball and the box at x 1 start inside it.
        SlimeBall slime = Trigger("Slime", new Vector3(0, 0.5f, 0), new Vector3(4, 4, 4)).AddComponent<SlimeBall>();
        (slime.cam, slime.camAudio, slime.selfAudio, slime.camOverlay) = (level.cam, level.player.camAudio, slime.gameObject.AddComponent<AudioSource>(), Objects(1)[0]);
        slime.splashEffect = new GameObject("Splash").AddComponent<ParticleSystem>();
        Movable movable = MakeMovable(new Vector3(1, 0.5f, 0));
        ForcefieldBall ball = new GameObject("Forcefield").AddComponent<ForcefieldBall>();
        ball.transform.localScale = new Vector3(30, 30, 30);
        ball.interiorRenderer = new GameObject("Interior");
        Host.Frame();
        Assert.True(level.player.inSlime && movable.inSlime);
        // Inside slime the box has drag 3 and no gravity, and 24 splash particles have been
        // emitted.
        Assert.Equal((3f, false), (movable.rb.drag, movable.rb.useGravity));
        Assert.Equal(24, slime.splashEffect.emitted);
        Assert.False(slime.camOverlay.activeSelf);
        Assert.True(ball.interiorRenderer.activeSelf);
        // Moving the slime onto the camera and the forcefield ball far away ends both insides.
        // Both bodies leave the slime, the emitted total reaches 50, the slime overlay shows
        // around the camera, the interior hides, and the box gets drag 0 and gravity back.
        slime.transform.position = level.cam.transform.position;
        ball.transform.position = new Vector3(100, 0, 0);
        Host.Frame();
        Assert.False(level.player.inSlime || movable.inSlime || ball.interiorRenderer.activeSelf);
        Assert.Equal(50, slime.splashEffect.emitted);
        Assert.True(slime.camOverlay.activeSelf);
        Assert.Equal((0f, true), (movable.rb.drag, movable.rb.useGravity));
    }

    [Fact]
    public void FlickerersHeartsRainbowsRubiesAndFireworks()
    {
        Flickerer flickerer = new GameObject("Flickerer").AddComponent<Flickerer>();
        (flickerer.target, flickerer.timerOnMax, flickerer.timerOffMax) = (new GameObject("Flicker"), 0.1f, 0.2f);
        HeartGenerator hearts = new GameObject("Hearts").AddComponent<HeartGenerator>();
        (hearts.player, hearts.heart) = (new GameObject("Visitor").transform, Objects(1)[0]);
        RainbowLerp rainbow = new GameObject("Rainbow").AddComponent<RainbowLerp>();
        (rainbow.rend, rainbow.lerpSpeed) = (rainbow.gameObject.AddComponent<Renderer>(), 5);
        rainbow.rend.material = new Material();
        (rainbow.materialRed, rainbow.materialYellow, rainbow.materialGreen) = (new Material { color = new Color(1, 0, 0, 1) }, new Material { color = new Color(1, 1, 0, 1) }, new Material());
        (rainbow.materialCyan, rainbow.materialBlue, rainbow.materialMagenta) = (new Material(), new Material(), new Material());
        FireworksMachine fireworks = new GameObject("Fireworks").AddComponent<FireworksMachine>();
        (fireworks.fireworks, fireworks.interval) = (Objects(5), 0.2f);
        Host.Frame(8);
        Assert.False(flickerer.target.activeSelf);
        Assert.True(hearts.heart.activeSelf);
        Assert.True(rainbow.rend.material.color.r > 0.05f && rainbow.rend.material.color.g == 0);
        Host.Frame(12);
        Assert.True(flickerer.target.activeSelf);
        Assert.True(rainbow.rend.material.color.g > 0);
        Assert.True(fireworks.fireworks[0].activeSelf && !fireworks.fireworks[1].activeSelf);
        hearts.player.position = new Vector3(11, 0, 0);
        Host.Frame(55);
        Assert.False(hearts.heart.activeSelf);
        Assert.True(fireworks.fireworks[4].activeSelf);

        Rigidbody ruby = new GameObject("Ruby").AddComponent<Rigidbody>();
        (ruby.useGravity, ruby.transform.position) = (false, new Vector3(0, 0, 30));
        Ruby swing = ruby.gameObject.AddComponent<Ruby>();
        (swing.rb, swing.node1, swing.node2) = (ruby, new GameObject("Node1").transform, new GameObject("Node2").transform);
        swing.node2.position = new Vector3(0, 0, 40);
        Host.Frame(2);
        Assert.True(ruby.velocity.z < 0);
        // direction turns false with the ruby below z 10; its velocity then turns positive while
        // direction stays false.
        FrameUntil(() => !swing.direction, 500);
        Assert.True(ruby.transform.position.z < 10);
        FrameUntil(() => ruby.velocity.z > 0, 500);
        Assert.True(swing.direction == false && ruby.velocity.z > 0);
    }

    [Fact]
    public void SpawnersParticlesFollowersAndMirrorObjects()
    {
        Level level = Level.Build(1, "level 2");
        InstantSpawner spawner = new GameObject("InstantSpawner").AddComponent<InstantSpawner>();
        (spawner.trans, spawner.prefab, spawner.scaleMultiplier) = (spawner.transform, new GameObject("Prefab"), 3);
        spawner.transform.position = new Vector3(5, 0, 0);
        ParticleDestroy effect = new GameObject("Effect").AddComponent<ParticleDestroy>();
        // The effect has a 0.5 second particle lifetime and is gone after 31 frames.
        effect.gameObject.AddComponent<ParticleSystem>().startLifetime = 0.5f;
        ParticleFollowOld follower = new GameObject("Follower").AddComponent<ParticleFollowOld>();
        (follower.trans, follower.jessica) = (follower.transform, level.jessica.transform);
        // The follower keeps its height of 7 and takes the ball's x and z.
        follower.transform.position = new Vector3(0, 7, 0);
        MirrorOnly[] mirrors = new MirrorOnly[2];
        for (int i = 0; i < 2; i++)
        {
            // Mirror 0 sits at the spawn, where the ball touches it; mirror 1 sits at x 3, z 1.5
            // under the rock.
            mirrors[i] = Box("Mirror", new Vector3(3 * i, 0.5f, 0.5f + i)).AddComponent<MirrorOnly>();
            mirrors[i].gameObject.AddComponent<VisibleWhenTouched>();
            (mirrors[i].rendsVisible, mirrors[i].rendsInvisible) = (Objects(1)[0], Objects(1, true)[0]);
        }
        Rigidbody rock = Box("Rock", new Vector3(3, 1.6f, 1.5f)).AddComponent<Rigidbody>();
        Input.Press("d");
        Host.Frame();
        GameObject copy = GameObject.Find("Prefab(Clone)");
        Assert.Equal((new Vector3(5, 0, 0), new Vector3(3, 3, 3)), (copy.transform.position, copy.transform.localScale));
        Assert.True(spawner == null);
        Host.Frame(30);
        Assert.True(mirrors[0].rendsVisible.activeSelf && !mirrors[0].rendsInvisible.activeSelf);
        Assert.True(mirrors[1].rendsInvisible.activeSelf);
        Assert.True(effect == null);
        Vector3 position = level.jessica.transform.position;
        Assert.Equal(new Vector3(position.x, 7, position.z), follower.transform.position);
        (rock.transform.position, rock.velocity) = (new Vector3(3, 4, 1.5f), new Vector3(0, -20, 0));
        Host.Frame(10);
        Assert.True(mirrors[1].rendsVisible.activeSelf);
    }
}
