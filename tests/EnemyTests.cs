using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    static Rigidbody Body(string name, Vector3 position)
    {
        Rigidbody rb = new GameObject(name).AddComponent<Rigidbody>();
        rb.transform.position = position;
        rb.useGravity = false;
        return rb;
    }

    [Fact]
    public void NanosChaseWithinRangePullHarderUpCloseAndFreezeOnAWin()
    {
        Level level = Level.Build(1, "level 2");
        Rigidbody far = Body("Far", new Vector3(0, 0.5f, 60)), near = Body("Near", new Vector3(0, 0.5f, 40)), close = Body("Close", new Vector3(0, 0.5f, 10));
        foreach (Rigidbody rb in new[] { far, near, close })
            rb.gameObject.AddComponent<EnemyNano>().rb = rb;
        Host.Frame(2);
        Assert.Equal(0, far.velocity.z);
        Assert.Equal(-40 * 0.1f * 0.02f, near.velocity.z, 3);
        Assert.Equal(-10 * 6 * 0.02f, close.velocity.z, 3);
        level.player.warp = true;
        Host.Frame();
        Assert.True(near.isKinematic && close.isKinematic && far.isKinematic);
    }

    [Fact]
    public void DronesChaseAimTheirLaserAndDropItOutOfRange()
    {
        Level level = Level.Build(1, "level 2");
        Rigidbody rb = Body("Drone", new Vector3(0, 0.5f, 30)), idle = Body("Idle", new Vector3(0, 0.5f, 5.5f));
        EnemyDrone drone = rb.gameObject.AddComponent<EnemyDrone>(), idler = idle.gameObject.AddComponent<EnemyDrone>();
        (drone.rb, drone.player, drone.laserBase) = (rb, level.jessica, Level.Child("DroneLaser", rb.gameObject, Vector3.zero));
        (idler.rb, idler.player, idler.laserBase) = (idle, level.jessica, new GameObject("IdleLaser"));
        Host.Frame();
        Assert.Null(drone.laserBase.transform.parent);
        Assert.True(drone.laserBase.activeSelf);
        Assert.Equal(-30 * 0.5f, rb.velocity.z, 3);
        Assert.Equal(0, idle.velocity.z);
        Host.Frame();
        Assert.Equal(rb.transform.position, drone.laserBase.transform.position);

        rb.isKinematic = true;
        rb.transform.position = new Vector3(0, 0.5f, 120);
        Host.Frame();
        Assert.False(drone.laserBase.activeSelf);
        level.player.won = true;
        Host.Frame();
        Assert.True(drone.laserBase == null && idler.laserBase == null && idle.isKinematic);
    }

    [Fact]
    public void SentriesTurnTheirLaserOnTowardThePlayerAndOffOutOfRange()
    {
        Level level = Level.Build(1, "level 2");
        EnemySentry sentry = new GameObject("Sentry").AddComponent<EnemySentry>();
        sentry.transform.position = new Vector3(40, 0.5f, 0);
        sentry.laserBase = new GameObject("SentryLaser");
        Host.Frame();
        Assert.True(sentry.laserBase.activeSelf);
        Host.Frame(100);
        Assert.Equal(sentry.transform.position, sentry.laserBase.transform.position);
        Assert.True(Vector3.Angle(sentry.laserBase.transform.forward, new Vector3(-1, 0, 0)) < 1);

        sentry.transform.position = new Vector3(60, 0.5f, 0);
        Host.Frame();
        Assert.False(sentry.laserBase.activeSelf);
        Assert.True(Vector3.Angle(sentry.laserBase.transform.forward, Vector3.up) < 1);
        level.player.warp = true;
        Host.Frame();
        Assert.True(sentry.laserBase == null);
    }

    [Fact]
    public void TheSentryQueenSearchesLocksOnChargesFiresAndSearchesAgain()
    {
        Level level = Level.Build(1, "level 2");
        EnemySentryQueen queen = new GameObject("Queen").AddComponent<EnemySentryQueen>();
        queen.transform.position = new Vector3(20, 0.5f, 0);
        queen.player = level.jessica;
        queen.laserBase = new GameObject("QueenLaser");
        LaserQueen search = Level.Child("SearchBeam", queen.laserBase, Vector3.zero).AddComponent<LaserQueen>();
        (search.queen, search.player) = (queen.gameObject, level.jessica);
        queen.bigLaserBase = new GameObject("QueenBigLaser");
        queen.bigLaserBase.transform.position = queen.transform.position;
        queen.bigLaserBase.SetActive(false);
        LaserBig big = Level.Child("BigBeam", queen.bigLaserBase, Vector3.zero).AddComponent<LaserBig>();
        (big.player, big.laserBase, big.glowLine, big.explosion) = (level.jessica, queen.bigLaserBase.transform, new GameObject("Glow").AddComponent<LineRenderer>(), new GameObject("Boom"));
        Host.Frame();
        Assert.True(queen.searching && queen.laserBase.activeSelf);
        Host.Frame(3);
        Assert.False(queen.lockedOn);
        FrameUntil(() => queen.attacking, 100);
        Assert.True(queen.lockedOn && !queen.searching);
        Host.Frame(45);
        Assert.False(queen.firing || queen.bigLaserBase.activeSelf);
        Host.Frame(10);
        Assert.True(queen.firing && queen.bigLaserBase.activeSelf);
        Assert.False(level.player.alive);
        level.player.enabled = false;
        Host.Frame(50);
        Assert.False(queen.attacking || queen.lockedOn || queen.bigLaserBase.activeSelf);
        Assert.True(queen.searching && queen.laserBase.activeSelf);

        level.player.won = true;
        Host.Frame();
        Assert.True(queen.laserBase == null);
        Assert.False(queen.searching);
    }

    [Fact]
    public void RadialsMoveTheirPointsOutToTheLimitKeepTheirSiblingAliveAndStop()
    {
        Level level = Level.Build(1, "level 2");
        EnemyRadial[] radials = { new GameObject("Sibling").AddComponent<EnemyRadial>(), new GameObject("Radial").AddComponent<EnemyRadial>() };
        foreach (EnemyRadial radial in radials)
        {
            radial.points = Objects(33, true);
            foreach (GameObject point in radial.points)
                point.transform.localPosition = new Vector3(0, 0, 1);
        }
        (radials[0].alive, radials[1].sibling) = (false, radials[0].gameObject);
        Host.Frame();
        Assert.True(radials[0].alive);
        Assert.Equal(1, radials[0].points[1].transform.localPosition.z);
        Assert.Equal(2, radials[1].points[32].transform.localPosition.z, 3);
        Assert.Equal(1.815284f, radials[1].points[32].transform.localScale.z);
        FrameUntil(() => radials[1].points[1].transform.localPosition.z < 2, 60);
        Assert.Equal((1f, 0f), (radials[1].points[1].transform.localPosition.z, radials[1].points[1].transform.localScale.z));
        Assert.Equal(50, radials[0].points[1].transform.localPosition.z, 3);

        EnemyWheel wheel = new GameObject("Wheel").AddComponent<EnemyWheel>();
        Host.Frame(10);
        Assert.Equal(10, Vector3.Angle(wheel.transform.up, Vector3.up), 1);
        level.player.won = true;
        Host.Frame(10);
        Assert.Equal((0f, 0f), (wheel.speed, radials[1].speed));
        Assert.Equal(11, Vector3.Angle(wheel.transform.up, Vector3.up), 1);
    }
}
