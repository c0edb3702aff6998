using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HackingTests : Scene
{
    static ComputerKeyboard MakeComputer(Vector3 position)
    {
        ComputerKeyboard computer = Trigger("Computer", position, new Vector3(1, 1, 1)).AddComponent<ComputerKeyboard>();
        computer.blackout = Objects(5, true).Select(o => o.transform).ToArray();
        foreach (Transform bar in computer.blackout)
            bar.localScale = new Vector3(0.2351041f, 1, 1);
        computer.audioHacked = new AudioClip();
        return computer;
    }

    static float[] Bars(ComputerKeyboard computer) => computer.blackout.Select(b => b.localScale.x).ToArray();

    [Fact]
    public void HackingShrinksTheBarsInOrderThenSetsOffItsTargets()
    {
        Level level = Level.Build(1, "level 2");
        ComputerKeyboard computer = MakeComputer(new Vector3(0, 0.5f, 0));
        GameObject[] targets = Objects(4);
        targets[1].SetActive(true);
        (computer.targetActivate, computer.targetDeactivate, computer.targetLaserDevice, computer.targetEnemyRadial) = (targets[0], targets[1], targets[2], targets[3]);
        targets[2].AddComponent<Laser>();
        EnemyRadial radial = targets[3].AddComponent<EnemyRadial>();
        (radial.alive, radial.points) = (false, Objects(33, true));
        targets[3].SetActive(true);
        Host.Frame(30);
        Assert.True(level.player.hacking && level.player.audioHack.activeSelf);
        float[] bars = Bars(computer);
        Assert.True(bars[0] == 0 && bars[1] > 0 && bars[1] < 0.2351041f);
        Assert.Equal(0.2351041f, bars[2]);
        FrameUntil(() => targets[0].activeSelf, 200);
        Assert.All(Bars(computer), bar => Assert.Equal(0, bar));
        Assert.False(targets[1].activeSelf || targets[2].GetComponent<Laser>().on);
        Assert.True(radial.alive);
        Assert.Same(computer.audioHacked, LastSound(level.player.camAudio));
        Host.Frame();
        Assert.False(level.player.hacking);
        Assert.True(radial.points[1].transform.localPosition.z > 0);
    }

    [Fact]
    public void HackingStopsWhenThePlayerLeavesAndComputerResetRestoresTheBars()
    {
        Level level = Level.Build(1, "level 2");
        ComputerKeyboard computer = MakeComputer(new Vector3(0, 0.5f, 0));
        Host.Frame(10);
        level.jessica.transform.position = new Vector3(0, 0.5f, 3);
        Host.Frame();
        float bar = Bars(computer)[0];
        Host.Frame(10);
        Assert.Equal(bar, Bars(computer)[0]);
        Assert.False(level.player.hacking);
        computer.ComputerReset();
        Assert.All(Bars(computer), b => Assert.Equal(0.2351041f, b));
    }

    [Fact]
    public void TheTerminalQuitsTheGameWithoutASound()
    {
        Level level = Level.Build(1, "level 2");
        ComputerKeyboard computer = MakeComputer(new Vector3(0, 0.5f, 0));
        computer.terminal = true;
        bool quit = false;
        Application.quitting += () => quit = true;
        FrameUntil(() => quit, 200);
        Assert.True(quit);
        Assert.Empty(level.player.camAudio.played);
    }

    static CountdownTimer MakeCountdown()
    {
        CountdownTimer countdown = new GameObject("Countdown").AddComponent<CountdownTimer>();
        countdown.countdownTimerRenderer = new GameObject("CountdownRenderer");
        countdown.timerImage = new GameObject("CountdownImage").AddComponent<Image>();
        countdown.timerText = countdown.timerImage.gameObject.AddComponent<Text>();
        (countdown.timerMax, countdown.timerRedZone) = (1, 0.5f);
        (countdown.colorBlueZone, countdown.colorRedZone) = (new Color(0, 0, 1, 1), new Color(1, 0, 0, 1));
        return countdown;
    }

    [Fact]
    public void TheCountdownCountsDownAndAtZeroResetsItsTargetsComputerAndSibling()
    {
        Level level = Level.Build(1, "level 2");
        CountdownTimer sibling = MakeCountdown(), countdown = MakeCountdown();
        ComputerKeyboard computer = MakeComputer(new Vector3(0, 10, 0));
        foreach (Transform bar in computer.blackout)
            bar.localScale = Vector3.zero;
        GameObject[] targets = Objects(2);
        targets[1].SetActive(true);
        (countdown.targetActivate, countdown.targetDeactivate, countdown.targetComputer, countdown.sibling) = (targets[0], targets[1], computer.gameObject, sibling.gameObject);
        Host.Frame();
        Assert.False(countdown.countdownTimerRenderer.activeSelf);
        countdown.on = true;
        Host.Frame(10);
        Assert.True(countdown.countdownTimerRenderer.activeSelf && sibling.on);
        Assert.Equal(0.8f, countdown.timerImage.fillAmount, 3);
        Assert.Equal("1", countdown.timerText.text);
        Assert.Equal(countdown.colorBlueZone, countdown.timerImage.color);
        Host.Frame(20);
        Assert.Equal(countdown.colorRedZone, countdown.timerImage.color);
        FrameUntil(() => !countdown.on, 30);
        Assert.True(targets[0].activeSelf && !targets[1].activeSelf && !sibling.on);
        Assert.Equal(countdown.colorBlueZone, sibling.timerImage.color);
        Assert.All(Bars(computer), b => Assert.Equal(0.2351041f, b));
    }

    [Fact]
    public void MultipleComputersHideTheirTargetWhenAllFourCountersAreHidden()
    {
        MultipleComputers computers = new GameObject("Computers").AddComponent<MultipleComputers>();
        GameObject[] counters = Objects(5, true);
        (computers.hackCounter1, computers.hackCounter2, computers.hackCounter3, computers.hackCounter4, computers.targetDeactivate) = (counters[0], counters[1], counters[2], counters[3], counters[4]);
        for (int i = 0; i < 4; i++)
        {
            Host.Frame();
            Assert.True(counters[4].activeSelf);
            counters[i].SetActive(false);
        }
        Host.Frame();
        Assert.False(counters[4].activeSelf);
    }

    [Fact]
    public void TileGenPlacesALayoutAndPlacesItAgainWhenACounterIsHacked()
    {
        Random.InitState(1);
        TileGen gen = new GameObject("TileGen").AddComponent<TileGen>();
        string[] names = { "tileChecker1", "tileChecker2", "tileChecker3", "tileGrass1", "tileGrass2", "tileGrass3", "tileGrass4", "tileIce1", "tileIce2", "tileIce3", "tileIce4", "tileMeat1", "tileMeat2", "tileMeat3", "tileMeat4", "tileSlime1", "tileSlime2", "tileSlime3", "tileSlime4", "tileLava1", "tileLava2", "tileLava3", "barrel", "cola", "hackCounter1", "hackCounter2", "hackCounter3", "hackCounter4", "targetDeactivate" };
        GameObject[] o = Objects(names.Length, true);
        for (int i = 0; i < names.Length; i++)
            typeof(TileGen).GetField(names[i]).SetValue(gen, o[i]);
        Rigidbody barrel = gen.barrel.AddComponent<Rigidbody>();
        (barrel.isKinematic, barrel.useGravity, gen.refreshLevelEveryTimeYouHackAComputer) = (true, false, true);
        Vector3[] corners = { new Vector3(100, -25, 100), new Vector3(100, -25, -100), new Vector3(-100, -25, 100), new Vector3(-100, -25, -100) };
        Vector3[] colas = { new Vector3(0, -75, -150), new Vector3(150, -75, 0), new Vector3(-150, -75, 0) };
        void ThirdCheckerApart() => Assert.All(new[] { gen.tileChecker1, gen.tileChecker2 }, c => Assert.True(Vector3.Distance(c.transform.position, gen.tileChecker3.transform.position) > 60));
        Host.Frame();
        ThirdCheckerApart();
        Assert.Contains(gen.tileChecker1.transform.position, corners);
        Assert.Contains(gen.cola.transform.position, colas);
        Assert.Equal((gen.tileChecker3.transform.position.x, gen.tileChecker3.transform.position.z), (gen.barrel.transform.position.x, gen.barrel.transform.position.z));
        Assert.False(barrel.isKinematic);

        Vector3 barrelPosition = gen.barrel.transform.position;
        gen.tileChecker1.transform.position = Vector3.zero;
        gen.hackCounter1.SetActive(false);
        Host.Frame();
        ThirdCheckerApart();
        Assert.Contains(gen.tileChecker1.transform.position, corners);
        Assert.Equal(barrelPosition, gen.barrel.transform.position);
        gen.tileChecker1.transform.position = Vector3.zero;
        Host.Frame();
        Assert.Equal(Vector3.zero, gen.tileChecker1.transform.position);
        Assert.True(gen.targetDeactivate.activeSelf);
    }

    [Fact]
    public void TheRandomizerKeepsOneWorld()
    {
        Randomizer randomizer = new GameObject("Randomizer").AddComponent<Randomizer>();
        randomizer.worlds = Objects(3, true);
        Host.Frame();
        Assert.Single(randomizer.worlds, w => w.activeSelf);
    }
}
