/// <summary>
/// Runs a sentry as a state machine driven by booleans. It goes from idle to searching when the
/// player is within chaseRange, and from searching to charging once lockedOn is true. It then fires
/// the big laser for firingTimer, and finally resets and searches again if the player is still
/// within ignoreRange. The win and warp check comes first and overrides every state.
/// </summary>
[System.Serializable]
public class EnemySentryQueen : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject player;

    public float chaseRange = 56.25f;

    /// <summary>
    /// Defaults have ignoreRange at twice chaseRange, so searching starts close and only stops well
    /// beyond that.
    /// </summary>
    public float ignoreRange = 112.5f;

    public bool searching;

    public bool attacking;

    public bool firing;

    public UnityEngine.GameObject laserBase;

    public UnityEngine.GameObject bigLaserBase;

    public float laserSpeed;

    public bool lockedOn;

    public float chargeTimer;

    public float chargeTimerMax = 1;

    public float firingTimer;

    public float firingTimerMax = 1;

    public virtual void Start()
    {
        laserBase.SetActive(false);
        chargeTimer = chargeTimerMax;
        firingTimer = firingTimerMax;
    }

    public virtual void Update()
    {
        if (player.GetComponent<PlayerMove>().won == true || player.GetComponent<PlayerMove>().warp == true)
        {
            attacking = false;
            searching = false;
            // This runs every frame while won or warp is set. Later frames call Destroy on an
            // already destroyed object.
            UnityEngine.Object.Destroy(laserBase);
        }
        else if (!attacking)
        {
            if (!searching)
            {
                if (UnityEngine.Vector3.Distance(transform.position, player.transform.position) < chaseRange)
                {
                    searching = true;
                    laserBase.SetActive(true);
                }
                if (UnityEngine.Vector3.Distance(transform.position, player.transform.position) > ignoreRange)
                    laserBase.transform.rotation = UnityEngine.Quaternion.LookRotation(UnityEngine.Vector3.up);
            }
            else if (!lockedOn)
            {
                laserBase.transform.position = transform.position;
                // Turn rate rises as the aim closes in: under 5 degrees the rate is 50, under 15
                // it is 25, otherwise 12.5. At 50 and 60 frames per second the slerp covers about
                // 83 percent of the gap each frame.
                if (UnityEngine.Vector3.Angle(laserBase.transform.forward, player.transform.position - transform.position) < 5)
                    laserSpeed = 50;
                else if (UnityEngine.Vector3.Angle(laserBase.transform.forward, player.transform.position - transform.position) < 15)
                    laserSpeed = 25;
                else
                    laserSpeed = 12.5f;
                laserBase.transform.rotation = UnityEngine.Quaternion.Slerp(laserBase.transform.rotation, UnityEngine.Quaternion.LookRotation(player.transform.position - transform.position), laserSpeed * UnityEngine.Time.deltaTime);
                if (UnityEngine.Vector3.Distance(transform.position, player.transform.position) > ignoreRange)
                {
                    searching = false;
                    laserBase.transform.rotation = UnityEngine.Quaternion.LookRotation(UnityEngine.Vector3.up);
                    laserBase.SetActive(false);
                }
            }
            else
            {
                // lockedOn is only cleared in this class, so leaving the searching state depends
                // on something else setting it.
                searching = false;
                chargeTimer = chargeTimerMax;
                attacking = true;
            }
        }
        else if (!firing)
        {
            // Charging and firing count down in scaled time. While time is paused they hold still.
            if (chargeTimer > 0)
                chargeTimer -= UnityEngine.Time.deltaTime;
            else
            {
                firing = true;
                chargeTimer = chargeTimerMax;
                bigLaserBase.SetActive(true);
                // The big laser takes the small laser's last aim and does not track the player
                // during the shot.
                bigLaserBase.transform.rotation = laserBase.transform.rotation;
            }
        }
        else if (firingTimer > 0)
            firingTimer -= UnityEngine.Time.deltaTime;
        else
        {
            lockedOn = false;
            attacking = false;
            firing = false;
            bigLaserBase.transform.rotation = UnityEngine.Quaternion.LookRotation(UnityEngine.Vector3.up);
            laserBase.SetActive(false);
            bigLaserBase.SetActive(false);
            firingTimer = firingTimerMax;
            // Beyond ignoreRange the sentry returns to idle with the laser pointing up. Otherwise
            // it goes straight back to searching.
            if (UnityEngine.Vector3.Distance(transform.position, player.transform.position) > ignoreRange)
                laserBase.transform.rotation = UnityEngine.Quaternion.LookRotation(UnityEngine.Vector3.up);
            else
            {
                searching = true;
                laserBase.SetActive(true);
            }
        }
    }
}
