using System.Linq;
using UnityEngine;
using Xunit;

public class HazardTests : Scene
{
    static Barrel MakeBarrel(Vector3 position)
    {
        GameObject box = Box("Barrel", position);
        box.AddComponent<Rigidbody>().isKinematic = true;
        Barrel barrel = box.AddComponent<Barrel>();
        barrel.deathEffect = Level.Child("BarrelDeath", box, Vector3.zero, false);
        barrel.explosionTrigger = Level.Child("BarrelExplosion", box, Vector3.zero, false);
        barrel.explosionAudio = Level.Child("BarrelAudio", box, Vector3.zero, false);
        return barrel;
    }

    static int Deaths(Level level) => level.player.camAudio.played.Count(p => p.clip == level.player.audioDie1);

    [Fact]
    public void CdsAndColorsAreSavedWhenTouchedAndGoneForGood()
    {
        foreach (bool saved in new[] { false, true })
        {
            Host.Reset("level 1");
            if (saved)
            {
                PlayerPrefs.SetInt("cd3", 1);
                PlayerPrefs.SetInt("color2", 1);
            }
            Level level = Level.Build(1, "level 2");
            Vector3 position = saved ? new Vector3(10, 0.5f, 0) : new Vector3(0, 0.5f, 0.5f);
            GameObject cdParent = new GameObject("CdParent");
            Cd cd = Level.Child("Cd", cdParent, position).AddComponent<Cd>();
            cd.gameObject.AddComponent<Collider>();
            (cd.parentObject, cd.id, cd.audioGet) = (cdParent, 3, new AudioClip());
            ColorGet color = Box("ColorGet", position).AddComponent<ColorGet>();
            (color.id, color.rend, color.mats) = (2, color.gameObject.AddComponent<Renderer>(), new[] { new Material(), new Material(), new Material() });
            Host.Frame();
            Assert.Same(color.mats[2], color.rend.material);
            Host.Frame();
            Assert.True(cdParent == null && color == null);
            Assert.Equal((1, 1), (PlayerPrefs.GetInt("cd3", 0), PlayerPrefs.GetInt("color2", 0)));
            Assert.Equal(saved ? 0 : 2, level.player.camAudio.played.Count);
        }
    }

    [Fact]
    public void AWandTurnsTheColourEffectsOnForTenSeconds()
    {
        Level level = Level.Build(1, "level 2");
        Behaviour[] effects = { level.cam.GetComponent<ColorCorrectionCurves>(), level.cam.GetComponent<SimpleLUT>() };
        foreach (bool second in new[] { false, true })
        {
            GameObject wandParent = new GameObject("WandParent");
            Wand wand = Level.Child("Wand", wandParent, new Vector3(0, 0.5f, 0.5f)).AddComponent<Wand>();
            wand.gameObject.AddComponent<Collider>();
            (wand.parentObject, wand.cCC, wand.lUT) = (wandParent, !second, true);
            Host.Frame();
            Assert.True(effects[0].enabled != second && effects[1].enabled);
            Assert.True(level.player.fxOn);
            Host.Frame(495);
            Assert.True(effects[1].enabled);
            Host.Frame(10);
            Assert.False(effects[0].enabled || effects[1].enabled);
            Host.Frame(34);
        }
    }

    [Fact]
    public void HotSurfacesKillTheLivingPlayerOnceAndExplodeBarrels()
    {
        foreach (bool trigger in new[] { false, true })
        {
            Host.Reset("level 1");
            Level level = Level.Build(1, "level 2");
            GameObject hot = Trigger("Hot", new Vector3(0, 0.5f, 0.5f), new Vector3(1, 1, 1));
            hot.GetComponent<Collider>().isTrigger = trigger;
            if (trigger)
                hot.AddComponent<HotTrigger>();
            else
                hot.AddComponent<Hot>();
            Barrel barrel = MakeBarrel(new Vector3(0, 0.5f, 1));
            Host.Frame(3);
            Assert.False(level.player.alive);
            Assert.Equal(1, Deaths(level));
            Assert.True(barrel == null && barrel.deathEffect.activeSelf);
        }
    }

    [Fact]
    public void HotSurfacesSpareAPlayerWhoWonOrWarped()
    {
        foreach (bool won in new[] { false, true })
        {
            Host.Reset("level 1");
            Level level = Level.Build(1, "level 2");
            (level.player.won, level.player.warp) = (won, !won);
            Trigger("Hot", new Vector3(0, 0.5f, 0.5f), new Vector3(1, 1, 1)).AddComponent<HotTrigger>();
            Host.Frame(2);
            Assert.True(level.player.alive);
        }
    }

    [Fact]
    public void BarrelsExplodeAtOnceOrAfterTheirDelay()
    {
        Barrel barrel = MakeBarrel(Vector3.zero);
        barrel.Explode();
        Host.Frame();
        Assert.True(barrel == null);
        Assert.True(barrel.deathEffect.activeSelf && barrel.explosionTrigger.activeSelf && barrel.explosionAudio.activeSelf);
        Assert.Null(barrel.explosionAudio.transform.parent);

        barrel = MakeBarrel(Vector3.zero);
        barrel.DelayedExplode();
        Host.Frame(14);
        Assert.False(barrel == null);
        Host.Frame(3);
        Assert.True(barrel == null);
    }

    [Fact]
    public void AnExplosionKillsSetsOffBarrelsThrowsBodiesAndShattersWalls()
    {
        Level level = Level.Build(1, "level 2");
        GameObject explosion = Trigger("Explosion", new Vector3(0, 0.5f, 1), new Vector3(4, 4, 4));
        explosion.AddComponent<Rigidbody>().isKinematic = true;
        explosion.AddComponent<ExplosionTrigger>();
        Barrel barrel = MakeBarrel(new Vector3(1, 0.5f, 1));
        Rigidbody crate = Box("Crate", new Vector3(0, 0.5f, 2)).AddComponent<Rigidbody>();
        crate.useGravity = false;
        ForcefieldWall wall = Box("Wall", new Vector3(-1, 0.5f, 1)).AddComponent<ForcefieldWall>();
        GameObject[] pieces = Objects(30);
        for (int i = 1; i <= 30; i++)
            typeof(ForcefieldWall).GetField("piece" + i).SetValue(wall, pieces[i - 1]);
        Host.Frame(2);
        Assert.False(level.player.alive);
        level.player.enabled = false;
        Assert.True(crate.velocity.z > 4);
        Assert.False(wall.gameObject.activeSelf);
        Assert.All(pieces, p => Assert.True(p.activeSelf));
        Assert.False(barrel == null);
        Host.Frame(15);
        Assert.True(barrel == null);
        Host.Frame(40);
        Assert.True(explosion == null);
    }

    static Laser MakeLaser(Vector3 position)
    {
        GameObject beam = new GameObject("Laser");
        beam.transform.position = position;
        Laser laser = beam.AddComponent<Laser>();
        laser.glowLine = new GameObject("Glow").AddComponent<LineRenderer>();
        laser.sparks = new GameObject("Sparks");
        return laser;
    }

    [Fact]
    public void ALaserStretchesToItsHitKillsAndPutsSparksThere()
    {
        Level level = Level.Build(1, "level 2");
        Laser laser = MakeLaser(new Vector3(0, 0.5f, -5));
        Laser sibling = MakeLaser(new Vector3(0, 10, 0));
        laser.sibling = sibling.gameObject;
        sibling.on = false;
        Barrel barrel = MakeBarrel(new Vector3(0, 10, 5));
        Host.Frame();
        Assert.Equal(23.5f, laser.transform.localScale.z, 3);
        Assert.Equal(new Vector3(0, 0.5f, -0.5f), laser.sparks.transform.position);
        Assert.Equal(4.7f, laser.glowLine.GetPosition(1).z, 3);
        Assert.False(level.player.alive);
        Assert.True(sibling.on);
        Host.Frame();
        Assert.True(barrel == null);

        laser.on = false;
        Host.Frame();
        Assert.False(sibling.on || laser.gameObject.activeSelf || laser.sparks.activeSelf || laser.glowLine.gameObject.activeSelf);
    }

    [Fact]
    public void TheBigLaserGrowsKillsExplodesBarrelsAndLeavesOneExplosion()
    {
        Level level = Level.Build(1, "level 2");
        GameObject laserBase = new GameObject("BigLaserBase");
        laserBase.transform.position = new Vector3(0, 0.5f, -5);
        LaserBig big = Level.Child("BigLaser", laserBase, Vector3.zero).AddComponent<LaserBig>();
        (big.player, big.laserBase, big.glowLine) = (level.jessica, laserBase.transform, new GameObject("Glow").AddComponent<LineRenderer>());
        big.explosion = new GameObject("Boom");
        Barrel barrel = MakeBarrel(new Vector3(0, 0.5f, -3));
        Host.Frame();
        Assert.Equal(0.1815285f + 0.2f, laserBase.transform.localScale.y, 4);
        Assert.True(barrel == null);
        GameObject boom = GameObject.Find("Boom(Clone)");
        Assert.Equal(new Vector3(0, 0.5f, -3.5f), boom.transform.position);
        boom.name = "first boom";
        Host.Frame(50);
        Assert.Equal(4.53821f, laserBase.transform.localScale.x, 4);
        Assert.Equal(2 * 4.53821f, big.glowLine.endWidth, 4);
        Assert.False(level.player.alive);
        Assert.Null(GameObject.Find("Boom(Clone)"));
    }

    [Fact]
    public void TheBigLasersTriggerKillsThrowsBodiesUpAndExplodesBarrels()
    {
        Level level = Level.Build(1, "level 2");
        Trigger("BigBeam", new Vector3(0, 0.5f, 1), new Vector3(3, 3, 3)).AddComponent<LaserBigTrigger>().player = level.jessica;
        Rigidbody crate = Box("Crate", new Vector3(0, 0.5f, 2)).AddComponent<Rigidbody>();
        Barrel barrel = MakeBarrel(new Vector3(1, 0.5f, 1));
        Host.Frame(2);
        Assert.False(level.player.alive);
        Assert.True(crate.velocity.y > 20);
        Assert.True(barrel == null);
    }
}
