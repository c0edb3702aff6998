/*
 * Drives the title screen, the main menu and the in-game pause menu through simulated frames and
 * key presses, checking what they load, show and save. BuildMenu and BuildPause wire each
 * component's sliders, mixers and object slots by hand before the first frame, so every field the
 * components read on startup is set before Host.Frame runs them. Saved settings go into
 * PlayerPrefs before the build and are read back after the slider callbacks. Each mixer's volume
 * is read through Volume, and scene loads are checked by name through Application.loadedLevelName
 * after the following frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void TheTitleScreenLoadsTheMainMenuAfterTwoSecondsOrAtOnceOnAKey()
    {
        // Starts from a fresh title scene, since the first check compares against that name rather
        // than the level 1 the base constructor sets.
        Host.Reset("title");
        new GameObject("Title").AddComponent<TitleScreen>();
        // 95 frames must leave the title in place and ten more must load the main menu, so the
        // two-second switch falls between frame 95 and frame 105.
        Host.Frame(95);
        Assert.Equal("title", Application.loadedLevelName);
        Host.Frame(10);
        Assert.Equal("main menu", Application.loadedLevelName);

        // Resets again so the key is tested on a new title screen whose timer is nowhere near its
        // end.
        Host.Reset("title");
        new GameObject("Title").AddComponent<TitleScreen>();
        // One press and one frame are enough: the key skips the wait.
        Input.Press("space");
        Host.Frame();
        Assert.Equal("main menu", Application.loadedLevelName);
    }

    /// <summary>
    /// Each slider sits on its own object because Menu and MenuPause hold the GameObject, and the
    /// tests reach the value through GetComponent&lt;Slider&gt;.
    /// </summary>
    static GameObject NewSlider()
    {
        GameObject slider = new GameObject("Slider");
        slider.AddComponent<Slider>();
        return slider;
    }

    /// <summary>
    /// Builds a Menu with 37 active level buttons, index N standing for level N, all starting
    /// non-interactable, with every text preset to cake so the test can tell which entries the menu
    /// rewrites on startup.
    /// </summary>
    static Menu BuildMenu()
    {
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        (menu.sliderMusic, menu.sliderSfx, menu.sliderMouse) = (NewSlider(), NewSlider(), NewSlider());
        (menu.mixerMain, menu.mixerWin, menu.mixerMusic) = (new AudioMixer(), new AudioMixer(), new AudioMixer());
        menu.levels = Objects(37, true);
        foreach (GameObject button in menu.levels)
            button.AddComponent<Button>().interactable = false;
        menu.texts = menu.levels.Select(l => l.AddComponent<Text>()).ToArray();
        foreach (Text text in menu.texts)
            text.text = "cake";
        // Given a name other than ColorPicker so the tests can see whether the menu renames it or
        // leaves an existing picker in charge.
        menu.colorPickerFirst = new GameObject("ColorPickerFirst");
        return menu;
    }

    /// <summary>
    /// Ignores GetFloat's success flag and returns whatever it wrote to volume.
    /// </summary>
    static float Volume(AudioMixer mixer)
    {
        mixer.GetFloat("volume", out float volume);
        return volume;
    }

    [Fact]
    public void TheMainMenuShowsTheSavedSettingsAndProgress()
    {
        // Music 1 and sfx 9 are the two ends of the 1 to 9 slider range; mouse is left unset so
        // its default shows.
        PlayerPrefs.SetInt("music", 1);
        PlayerPrefs.SetInt("sfx", 9);
        PlayerPrefs.SetInt("progress", 3);
        PlayerPrefs.SetInt("win2", 1);
        Menu menu = BuildMenu();
        Host.Frame();

        // Mouse reads 5 with no saved key, the same default these tests pass to GetInt.
        Assert.Equal((1f, 9f, 5f), (menu.sliderMusic.GetComponent<Slider>().value, menu.sliderSfx.GetComponent<Slider>().value, menu.sliderMouse.GetComponent<Slider>().value));
        // Slider 1 puts the music mixer at −80, and slider 9 puts both main and win mixers at 20:
        // the first and last entries of the step table in the AudioUpdate test.
        Assert.Equal((-80f, 20f, 20f), (Volume(menu.mixerMusic), Volume(menu.mixerMain), Volume(menu.mixerWin)));
        // With progress 3, entries 2 and 3 become interactable while 0, 1 and 4 stay locked.
        Assert.Equal(new[] { false, false, true, true, false }, menu.levels.Take(5).Select(l => l.GetComponent<Button>().interactable));
        // Entry 2 keeps cake because win2 is saved; entries 1 and 3 are rewritten to their level
        // names.
        Assert.Equal(new[] { "level 1", "cake", "level 3" }, menu.texts.Skip(1).Take(3).Select(t => t.text));

        menu.sliderMusic.GetComponent<Slider>().value = 7;
        menu.sliderSfx.GetComponent<Slider>().value = 2;
        menu.sliderMouse.GetComponent<Slider>().value = 8;
        // The callbacks take no argument and copy the current slider values into PlayerPrefs, so
        // the sliders are set first.
        menu.Music();
        menu.Sfx();
        menu.Mouse();
        Assert.Equal((7, 2, 8), (PlayerPrefs.GetInt("music", 5), PlayerPrefs.GetInt("sfx", 5), PlayerPrefs.GetInt("mouse", 5)));

        // After Play and one frame, the menu's own picker must be the object found as ColorPicker
        // in the loaded level.
        menu.Play("level 3");
        Host.Frame();
        Assert.Equal("level 3", Application.loadedLevelName);
        Assert.Same(menu.colorPickerFirst, GameObject.Find("ColorPicker"));
    }

    [Fact]
    public void AudioUpdateStepsTheMixersWithTheSliders()
    {
        Menu menu = BuildMenu();
        // Entry i−1 is the volume for slider value i, so value 3 maps to −15 and value 5 to 0.
        float[] steps = { -80, -25, -15, -5, 0, 5, 10, 15, 20 };
        for (int i = 1; i <= 9; i++)
        {
            PlayerPrefs.SetInt("music", i);
            // Sfx runs opposite to music so every step is checked on both sides in one pass; main
            // and win always share the sfx step.
            PlayerPrefs.SetInt("sfx", 10 - i);
            // Called without a frame, so AudioUpdate must read PlayerPrefs itself rather than rely
            // on startup.
            menu.AudioUpdate();
            Assert.Equal((steps[i - 1], steps[9 - i], steps[9 - i]), (Volume(menu.mixerMusic), Volume(menu.mixerMain), Volume(menu.mixerWin)));
        }
    }

    [Fact]
    public void TheMainMenuKeepsAColorPickerThatExistsAlready()
    {
        // A picker that exists before the menu starts stays the one found by name, and the menu's
        // own picker keeps the name ColorPickerFirst.
        GameObject picker = new GameObject("ColorPicker");
        Menu menu = BuildMenu();
        Host.Frame();
        Assert.Equal("ColorPickerFirst", menu.colorPickerFirst.name);
        Assert.Same(picker, GameObject.Find("ColorPicker"));
    }

    [Fact]
    public void EraseResetsTheSaveAndLocksTheLevelsAndQuitQuits()
    {
        // Progress 36 and one key of each saved kind are set so Erase's effect on every kind
        // shows.
        PlayerPrefs.SetInt("progress", 36);
        foreach (string key in new[] { "win36", "warp36", "warpTotal", "cd18", "color10" })
            PlayerPrefs.SetInt(key, 1);
        Menu menu = BuildMenu();
        Host.Frame();
        menu.Erase();
        Assert.Equal(1, PlayerPrefs.GetInt("progress", 0));
        // Reading with default 1 shows that Erase leaves these keys holding 0, not absent.
        Assert.All(new[] { "win36", "warp36", "warpTotal", "cd18", "color10" }, key => Assert.Equal(0, PlayerPrefs.GetInt(key, 1)));
        // Every button from index 2 up locks again; index 1 is not checked.
        Assert.All(menu.levels.Skip(2), l => Assert.False(l.GetComponent<Button>().interactable));
        // With win36 erased, the last text is rewritten to its level name.
        Assert.Equal("level 36", menu.texts[36].text);

        bool quit = false;
        // Quit is seen through Application.quitting, subscribed before the call.
        Application.quitting += () => quit = true;
        menu.Quit();
        Assert.True(quit);
    }

    /// <summary>
    /// Wires a MenuPause to the level's camera rig and player. Its six menu objects start inactive,
    /// so the tests see what pausing turns on.
    /// </summary>
    static MenuPause BuildPause(Level level)
    {
        MenuPause pause = new GameObject("MenuPause").AddComponent<MenuPause>();
        pause.camHand = level.camHand;
        pause.player = level.jessica;
        GameObject[] menus = Objects(6);
        (pause.menuLoading, pause.menuMain, pause.menuMainMenu, pause.menuOptions, pause.menuRestart, pause.overlay) = (menus[0], menus[1], menus[2], menus[3], menus[4], menus[5]);
        (pause.sliderMusic, pause.sliderSfx, pause.sliderMouse) = (NewSlider(), NewSlider(), NewSlider());
        (pause.mixerMain, pause.mixerWin, pause.mixerMusic) = (new AudioMixer(), new AudioMixer(), new AudioMixer());
        return pause;
    }

    [Fact]
    public void EscapePausesAndResumesTheGame()
    {
        // Mouse 7 should become orbit speed 0.7 on both axes, and music 3 should show on its
        // slider and set the music mixer to −15.
        PlayerPrefs.SetInt("mouse", 7);
        PlayerPrefs.SetInt("music", 3);
        Level level = Level.Build(1, "level 2");
        MenuPause pause = BuildPause(level);
        UltimateOrbitCamera orbit = level.camHand.GetComponent<UltimateOrbitCamera>();
        Host.Frame();
        Assert.Equal((0.7f, 0.7f, false), (orbit.xSpeed, orbit.ySpeed, Cursor.visible));
        Assert.Equal((3f, -15f), (pause.sliderMusic.GetComponent<Slider>().value, Volume(pause.mixerMusic)));

        // Escape stops time and the orbit, shows the overlay and the main page, and frees the
        // cursor.
        Input.Press("escape");
        Host.Frame();
        Assert.Equal((0f, 0f, 0f), (Time.timeScale, orbit.xSpeed, orbit.ySpeed));
        Assert.True(pause.overlay.activeSelf && pause.menuMain.activeSelf && Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);

        // While the loading page is open, escape must not resume, so timeScale stays 0.
        pause.menuLoading.SetActive(true);
        Input.Press("escape");
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        // Once the loading page closes, escape resumes and the orbit speed returns to the saved
        // 0.7.
        pause.menuLoading.SetActive(false);
        Input.Press("escape");
        Host.Frame();
        Assert.Equal((1f, 0.7f), (Time.timeScale, orbit.xSpeed));
        Assert.False(pause.overlay.activeSelf || pause.menuMain.activeSelf || Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        // All three sliders are set to 2 before the callbacks, which copy them into PlayerPrefs as
        // the main menu's callbacks do.
        foreach (GameObject slider in new[] { pause.sliderMusic, pause.sliderSfx, pause.sliderMouse })
            slider.GetComponent<Slider>().value = 2;
        pause.Music();
        pause.Sfx();
        pause.Mouse();
        Assert.Equal((2, 2, 2), (PlayerPrefs.GetInt("music", 5), PlayerPrefs.GetInt("sfx", 5), PlayerPrefs.GetInt("mouse", 5)));
    }

    [Fact]
    public void PausingIsRefusedAfterAWinOrWhileWarping()
    {
        // A win blocks the pause, and so does a warp; setting endGame lets escape pause even while
        // warp is still true.
        Level level = Level.Build(1, "level 2");
        MenuPause pause = BuildPause(level);
        Host.Frame();
        level.player.Win();
        Input.Press("escape");
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        level.player.won = false;
        level.player.warp = true;
        Input.Press("escape");
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        pause.endGame = true;
        Input.Press("escape");
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheLevelKeepingItsMusicAndMainMenuDropsIt()
    {
        Level level = Level.Build(1, "level 2");
        MenuPause pause = BuildPause(level);
        Host.Frame();
        // The music object is captured so the test can show that the restart keeps that very
        // object under the name MusicOverlap.
        GameObject music = level.player.audioMusic;
        pause.Restart();
        Host.Frame();
        // Compared with == null so the destroyed player object counts as null.
        Assert.True(level.jessica == null);
        Assert.Equal("level 1", Application.loadedLevelName);
        Assert.Same(music, GameObject.Find("MusicOverlap"));

        level = Level.Build(1, "level 2");
        pause = BuildPause(level);
        Host.Frame();
        music = level.player.audioMusic;
        // Going to the main menu destroys the music instead and leaves no MusicOverlap.
        pause.MainMenu();
        Host.Frame();
        Assert.Equal("main menu", Application.loadedLevelName);
        Assert.True(music == null && GameObject.Find("MusicOverlap") == null);

        // Restart after a warp zone loads the warp zone, and after the end game loads level 36,
        // not the scene it was started from.
        foreach ((bool warpZone, string loads) in new[] { (true, "warp zone"), (false, "level 36") })
        {
            pause = BuildPause(Level.Build(36, "end"));
            (pause.warpZone, pause.endGame) = (warpZone, !warpZone);
            Host.Frame();
            pause.Restart();
            Host.Frame();
            Assert.Equal(loads, Application.loadedLevelName);
        }
    }
}
