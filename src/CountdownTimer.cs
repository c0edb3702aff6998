/// <summary>
/// Runs a visible countdown while the public on flag is set and makes a set of scene changes when
/// the count runs out. On expiry the timer switches itself off, restores the full count, toggles
/// the target objects, resets the computer object and stops its sibling timer.
/// </summary>
[System.Serializable]
public class CountdownTimer : UnityEngine.MonoBehaviour
{
    public bool on;
    public UnityEngine.GameObject countdownTimerRenderer;

    private float timer;

    public float timerMax = 10;

    public float timerRedZone = 5;

    public UnityEngine.UI.Image timerImage;

    public UnityEngine.Color colorBlueZone;

    public UnityEngine.Color colorRedZone;

    public UnityEngine.UI.Text timerText;

    public UnityEngine.GameObject targetActivate;

    public UnityEngine.GameObject targetDeactivate;

    public UnityEngine.GameObject targetComputer;

    public UnityEngine.GameObject sibling;

    public virtual void Start()
    {
        // timer is refilled here and again on expiry, so each later switch-on starts from the full
        // timerMax.
        timer = timerMax;
    }

    public virtual void Update()
    {
        if (on == true)
        {
            countdownTimerRenderer.SetActive(true);
            if (timer > 0)
            {
                // The sibling is switched on again every frame while this count runs, so it keeps
                // running even if something else clears its flag.
                if (sibling != null)
                    sibling.GetComponent<CountdownTimer>().on = true;
                timer -= UnityEngine.Time.deltaTime;
                if (timer > timerRedZone)
                    timerImage.color = colorBlueZone;
                else
                    timerImage.color = colorRedZone;
                // With timerMax 10 and timer 4.6, the fill is 0.46, the image is red because 4.6
                // is not above the default red zone of 5, and the text reads 5.
                timerImage.fillAmount = timer / timerMax;
                timerText.text = string.Empty + System.Math.Round(timer) + string.Empty;
            }
            else
            {
                on = false;
                timer = timerMax;
                timerImage.color = colorBlueZone;
                if (targetActivate != null)
                    targetActivate.SetActive(true);
                if (targetDeactivate != null)
                    targetDeactivate.SetActive(false);
                if (targetComputer != null)
                    targetComputer.GetComponent<ComputerKeyboard>().ComputerReset();
                if (sibling != null)
                {
                    sibling.GetComponent<CountdownTimer>().on = false;
                    // The sibling receives this timer's timerMax and blue colour rather than its
                    // own values.
                    sibling.GetComponent<CountdownTimer>().timer = timerMax;
                    sibling.GetComponent<CountdownTimer>().timerImage.color = colorBlueZone;
                }
            }
        }
        else
            countdownTimerRenderer.SetActive(false);
    }
}
