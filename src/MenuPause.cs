/// <summary>
/// Controls in-level pausing and the pause menu's options, restart and main menu actions. Pause
/// freezes time, stops the orbit camera and frees the cursor, and Resume undoes each of those
/// steps. The audio and mouse options work like the main menu's, storing slider values and applying
/// them separately. endGame and warpZone change when pausing is allowed and which scene a restart
/// loads.
/// </summary>
[System.Serializable]
public class MenuPause : UnityEngine.MonoBehaviour
{
    private bool paused;
    public UnityEngine.GameObject camHand;

    public UnityEngine.GameObject player;

    public UnityEngine.GameObject menuLoading;

    public UnityEngine.GameObject menuMain;

    public UnityEngine.GameObject menuMainMenu;

    public UnityEngine.GameObject menuOptions;

    public UnityEngine.GameObject menuRestart;

    public UnityEngine.GameObject overlay;

    public UnityEngine.GameObject sliderMusic;

    public UnityEngine.GameObject sliderSfx;

    public UnityEngine.GameObject sliderMouse;

    public UnityEngine.Audio.AudioMixer mixerMain;

    public UnityEngine.Audio.AudioMixer mixerWin;

    public UnityEngine.Audio.AudioMixer mixerMusic;

    public UnityEngine.AudioSource camAudio;

    public UnityEngine.AudioClip audioClick;

    public UnityEngine.GameObject audioMusic;

    /// <summary>
    /// Clicks play at 0.05 times 2.5, which is 0.125.
    /// </summary>
    private float vol = 0.05f;

    public bool endGame;

    public bool warpZone;

    public virtual void Start()
    {
        // Gameplay starts with a hidden, locked cursor. Pause releases it and Resume locks it
        // again.
        UnityEngine.Cursor.visible = false;
        UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.Locked;
        sliderMusic.GetComponent<UnityEngine.UI.Slider>().value = UnityEngine.PlayerPrefs.GetInt("music", 5);
        sliderSfx.GetComponent<UnityEngine.UI.Slider>().value = UnityEngine.PlayerPrefs.GetInt("sfx", 5);
        AudioUpdate();
        sliderMouse.GetComponent<UnityEngine.UI.Slider>().value = UnityEngine.PlayerPrefs.GetInt("mouse", 5);
        // Camera speed is the mouse setting times 0.1, so the default 5 gives 0.5. Resume uses the
        // same formula, so the two must change together.
        camHand.GetComponent<UltimateOrbitCamera>().xSpeed = UnityEngine.PlayerPrefs.GetInt("mouse", 5) * 0.1f;
        camHand.GetComponent<UltimateOrbitCamera>().ySpeed = UnityEngine.PlayerPrefs.GetInt("mouse", 5) * 0.1f;
    }

    public virtual void Update()
    {
        // Update still runs when timeScale is 0, so escape can resume from a pause.
        if (UnityEngine.Input.GetKeyDown("escape"))
        {
            if (!endGame)
            {
                // Outside the end game, pausing is refused while the player's warp flag is set,
                // but resuming is always allowed.
                if (!paused && player.GetComponent<PlayerMove>().warp == false)
                    Pause();
                else if (paused == true)
                    Resume();
            }
            else if (!paused)
                Pause();
            else if (paused == true)
                Resume();
        }
    }

    public virtual void ClickAudio()
    {
        camAudio.PlayOneShot(audioClick, vol * 2.5f);
    }

    public virtual void Music()
    {
        UnityEngine.PlayerPrefs.SetInt("music", (int)(sliderMusic.GetComponent<UnityEngine.UI.Slider>().value));
    }

    public virtual void Sfx()
    {
        UnityEngine.PlayerPrefs.SetInt("sfx", (int)(sliderSfx.GetComponent<UnityEngine.UI.Slider>().value));
    }

    public virtual void AudioUpdate()
    {
        if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 1)
            mixerMusic.SetFloat("volume", -80);
        else if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 2)
            mixerMusic.SetFloat("volume", -25);
        else if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 3)
            mixerMusic.SetFloat("volume", -15);
        else if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 4)
            mixerMusic.SetFloat("volume", -5);
        else if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 5)
            mixerMusic.SetFloat("volume", 0);
        else if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 6)
            mixerMusic.SetFloat("volume", 5);
        else if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 7)
            mixerMusic.SetFloat("volume", 10);
        else if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 8)
            mixerMusic.SetFloat("volume", 15);
        else if (UnityEngine.PlayerPrefs.GetInt("music", 5) == 9)
            mixerMusic.SetFloat("volume", 20);
        if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 1)
        {
            mixerMain.SetFloat("volume", -80);
            mixerWin.SetFloat("volume", -80);
        }
        else if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 2)
        {
            mixerMain.SetFloat("volume", -25);
            mixerWin.SetFloat("volume", -25);
        }
        else if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 3)
        {
            mixerMain.SetFloat("volume", -15);
            mixerWin.SetFloat("volume", -15);
        }
        else if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 4)
        {
            mixerMain.SetFloat("volume", -5);
            mixerWin.SetFloat("volume", -5);
        }
        else if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 5)
        {
            mixerMain.SetFloat("volume", 0);
            mixerWin.SetFloat("volume", 0);
        }
        else if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 6)
        {
            mixerMain.SetFloat("volume", 5);
            mixerWin.SetFloat("volume", 5);
        }
        else if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 7)
        {
            mixerMain.SetFloat("volume", 10);
            mixerWin.SetFloat("volume", 10);
        }
        else if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 8)
        {
            mixerMain.SetFloat("volume", 15);
            mixerWin.SetFloat("volume", 15);
        }
        else if (UnityEngine.PlayerPrefs.GetInt("sfx", 5) == 9)
        {
            mixerMain.SetFloat("volume", 20);
            mixerWin.SetFloat("volume", 20);
        }
    }

    public virtual void Mouse()
    {
        UnityEngine.PlayerPrefs.SetInt("mouse", (int)(sliderMouse.GetComponent<UnityEngine.UI.Slider>().value));
    }

    public virtual void Pause()
    {
        if (!endGame)
        {
            // Outside the end game, a pause is refused once the player has won.
            if (player.GetComponent<PlayerMove>().won == false)
            {
                paused = true;
                // A timeScale of 0 stops physics and scaled deltaTime. Zero orbit speeds keep the
                // camera still while the cursor moves over the menu.
                UnityEngine.Time.timeScale = 0;
                camHand.GetComponent<UltimateOrbitCamera>().xSpeed = 0;
                camHand.GetComponent<UltimateOrbitCamera>().ySpeed = 0;
                overlay.SetActive(true);
                menuMain.SetActive(true);
                UnityEngine.Cursor.visible = true;
                UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
            }
        }
        else
        {
            paused = true;
            UnityEngine.Time.timeScale = 0;
            camHand.GetComponent<UltimateOrbitCamera>().xSpeed = 0;
            camHand.GetComponent<UltimateOrbitCamera>().ySpeed = 0;
            overlay.SetActive(true);
            menuMain.SetActive(true);
            UnityEngine.Cursor.visible = true;
            UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.None;
        }
    }

    public virtual void Resume()
    {
        // Resume does nothing while the loading screen is active, so the game can't be unfrozen
        // during a load.
        if (!menuLoading.activeSelf)
        {
            paused = false;
            UnityEngine.Time.timeScale = 1;
            // Speeds are read back from saved preferences, so a mouse setting saved through Mouse
            // takes effect on resume.
            camHand.GetComponent<UltimateOrbitCamera>().xSpeed = UnityEngine.PlayerPrefs.GetInt("mouse", 5) * 0.1f;
            camHand.GetComponent<UltimateOrbitCamera>().ySpeed = UnityEngine.PlayerPrefs.GetInt("mouse", 5) * 0.1f;
            menuLoading.SetActive(false);
            menuMain.SetActive(false);
            menuMainMenu.SetActive(false);
            menuOptions.SetActive(false);
            menuRestart.SetActive(false);
            overlay.SetActive(false);
            UnityEngine.Cursor.visible = false;
            UnityEngine.Cursor.lockState = UnityEngine.CursorLockMode.Locked;
        }
    }

    public virtual void Restart()
    {
        if (!endGame && !warpZone)
        {
            // The player's music object is renamed and kept across the reload.
            audioMusic = player.GetComponent<PlayerMove>().audioMusic;
            audioMusic.transform.name = "MusicOverlap";
            UnityEngine.Object.DontDestroyOnLoad(audioMusic);
            // Reloads the current scene by its name.
            UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
        }
        else if (warpZone == true)
            UnityEngine.Application.LoadLevel("warp zone");
        else
            UnityEngine.Application.LoadLevel("level 36");
    }

    public virtual void MainMenu()
    {
        // In the end game, audioMusic keeps the value set on this component instead of the
        // player's.
        if (!endGame)
            audioMusic = player.GetComponent<PlayerMove>().audioMusic;
        UnityEngine.Object.Destroy(audioMusic);
        // This leaves timeScale at 0 if called while paused. Menu.Start sets it back to 1 on load.
        UnityEngine.Application.LoadLevel("main menu");
    }
}
