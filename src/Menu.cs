/// <summary>
/// Sets up the main menu from saved preferences: audio sliders and mixer levels, mouse sensitivity,
/// unlocked level buttons and level labels. Slider callbacks Music, Sfx and Mouse only store
/// values. AudioUpdate reads the stored values and applies them to the three mixers, so it must
/// follow a store for a change to be heard. Erase wipes saved progress and relocks the buttons.
/// </summary>
[System.Serializable]
public class Menu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject sliderMusic;
    public UnityEngine.GameObject sliderSfx;

    public UnityEngine.GameObject sliderMouse;

    public UnityEngine.Audio.AudioMixer mixerMain;

    public UnityEngine.Audio.AudioMixer mixerWin;

    public UnityEngine.Audio.AudioMixer mixerMusic;

    public UnityEngine.GameObject[] levels;

    public UnityEngine.UI.Text[] texts;

    public UnityEngine.AudioSource camAudio;

    public UnityEngine.AudioClip audioClick;

    /// <summary>
    /// Clicks play at 0.05 times 2.5, which is 0.125.
    /// </summary>
    private float vol = 0.05f;

    public UnityEngine.GameObject colorPickerFirst;

    public virtual void Start()
    {
        // Restores normal time, which the pause menu may have left at 0 when it loaded this scene.
        UnityEngine.Time.timeScale = 1;
        // Missing keys default to 5, the setting that maps to a mixer value of 0.
        sliderMusic.GetComponent<UnityEngine.UI.Slider>().value = UnityEngine.PlayerPrefs.GetInt("music", 5);
        sliderSfx.GetComponent<UnityEngine.UI.Slider>().value = UnityEngine.PlayerPrefs.GetInt("sfx", 5);
        AudioUpdate();
        sliderMouse.GetComponent<UnityEngine.UI.Slider>().value = UnityEngine.PlayerPrefs.GetInt("mouse", 5);
        // Only the first colour picker ever found is renamed and kept across scene loads. When the
        // menu loads again, the kept one is found by name, and the new scene's copy is left alone.
        if (!UnityEngine.GameObject.Find("ColorPicker"))
        {
            colorPickerFirst.transform.name = "ColorPicker";
            UnityEngine.Object.DontDestroyOnLoad(colorPickerFirst);
        }
        // Index 0 is unused. texts must be at least as long as levels, since both are indexed by
        // i.
        for (int i = 1; i < levels.Length; i++)
        {
            // Button 1 is never changed here. Button i is unlocked when saved progress is at least
            // i, so progress 4 unlocks buttons 2 to 4.
            if (i > 1 && UnityEngine.PlayerPrefs.GetInt("progress", 1) >= i)
                levels[i].GetComponent<UnityEngine.UI.Button>().interactable = true;
            // Only levels not yet won get the plain label. Won levels keep whatever text the scene
            // gives them.
            if (UnityEngine.PlayerPrefs.GetInt("win" + i, 0) == 0)
                texts[i].text = "level " + i;
        }
    }

    public virtual void ClickAudio()
    {
        camAudio.PlayOneShot(audioClick, vol * 2.5f);
    }

    public virtual void Music()
    {
        // The slider value is truncated to an integer before it is saved.
        UnityEngine.PlayerPrefs.SetInt("music", (int)(sliderMusic.GetComponent<UnityEngine.UI.Slider>().value));
    }

    public virtual void Sfx()
    {
        UnityEngine.PlayerPrefs.SetInt("sfx", (int)(sliderSfx.GetComponent<UnityEngine.UI.Slider>().value));
    }

    public virtual void AudioUpdate()
    {
        // Settings map to mixer values as 1 to -80, 2 to -25, 3 to -15, 4 to -5, 5 to 0, 6 to 5, 7
        // to 10, 8 to 15 and 9 to 20. Any other stored value leaves the mixer as it was.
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
        // The same table is applied to both the main and win mixers, so those two always get the
        // same value.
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

    public virtual void Play(string level)
    {
        UnityEngine.Application.LoadLevel(level);
    }

    public virtual void Quit()
    {
        UnityEngine.Application.Quit();
    }

    public virtual void Erase()
    {
        UnityEngine.PlayerPrefs.SetInt("progress", 1);
        UnityEngine.PlayerPrefs.SetInt("warpTotal", 0);
        // Resets fixed ranges: win and warp for 1 to 36, cd for 1 to 18 and color for 1 to 10.
        // This needs texts and levels to hold at least 37 entries.
        for (int i = 1; i <= 36; i++)
        {
            UnityEngine.PlayerPrefs.SetInt("win" + i, 0);
            UnityEngine.PlayerPrefs.SetInt("warp" + i, 0);
            texts[i].text = "level " + i;
            if (i > 1)
                levels[i].GetComponent<UnityEngine.UI.Button>().interactable = false;
            if (i <= 18)
            {
                UnityEngine.PlayerPrefs.SetInt("cd" + i, 0);
                if (i <= 10)
                    UnityEngine.PlayerPrefs.SetInt("color" + i, 0);
            }
        }
    }
}
