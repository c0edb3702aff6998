/// <summary>
/// Drives a drone that flies toward the player and aims a separate laser object at them.
/// FixedUpdate handles the chase force and Update handles the laser. Both depend on distance to the
/// player, and both stop when the player wins or warps.
/// </summary>
[System.Serializable]
public class EnemyDrone : UnityEngine.MonoBehaviour
{
    public UnityEngine.Rigidbody rb;

    public UnityEngine.GameObject player;

    public float chaseRange = 50;

    public float ignoreRange = 50;

    public float speed = 0.5f;

    private bool attacking;

    private bool chasing;

    public UnityEngine.GameObject laserBase;

    public float laserSpeed = 2.5f;

    public virtual void Start()
    {
        // The laser is detached from the drone, so Update copies the drone's position onto it each
        // frame.
        laserBase.transform.parent = null;
        laserBase.SetActive(false);
    }

    public virtual void FixedUpdate()
    {
        if (player.GetComponent<PlayerMove>().alive == true)
        {
            // A chase starts only between 10 units and chaseRange and ends beyond ignoreRange.
            // Inside 10 units an existing chase continues.
            if (!chasing && UnityEngine.Vector3.Distance(transform.position, player.transform.position) < chaseRange && UnityEngine.Vector3.Distance(transform.position, player.transform.position) > 10)
                chasing = true;
            if (chasing == true && UnityEngine.Vector3.Distance(transform.position, player.transform.position) > ignoreRange)
                chasing = false;
            // The force scales with the full offset, not a unit direction. At 30 units with speed
            // 0.5 the drone gains 15 units per second of velocity each step.
            if (chasing == true)
                rb.AddForce((player.transform.position - transform.position) * speed, UnityEngine.ForceMode.VelocityChange);
        }
    }

    public virtual void Update()
    {
        if (!attacking && laserBase != null)
        {
            // The laser uses fixed limits rather than the range fields: it turns on under 50 units
            // and off beyond 100.
            if (UnityEngine.Vector3.Distance(transform.position, player.transform.position) < 50)
            {
                attacking = true;
                laserBase.SetActive(true);
            }
        }
        else if (laserBase != null)
        {
            laserBase.transform.position = transform.position;
            // Slerp moves a fraction laserSpeed times deltaTime of the way each frame, about 0.04
            // at 2.5 and 60 frames per second, so the aim lags the player.
            laserBase.transform.rotation = UnityEngine.Quaternion.Slerp(laserBase.transform.rotation, UnityEngine.Quaternion.LookRotation(player.transform.position - transform.position), laserSpeed * UnityEngine.Time.deltaTime);
            if (UnityEngine.Vector3.Distance(transform.position, player.transform.position) > 100)
            {
                attacking = false;
                laserBase.transform.rotation = UnityEngine.Quaternion.LookRotation(UnityEngine.Vector3.up);
                laserBase.SetActive(false);
            }
        }
        // After Destroy, laserBase compares equal to null, which is what the null checks above
        // rely on to skip the laser.
        if (player.GetComponent<PlayerMove>().won == true || player.GetComponent<PlayerMove>().warp == true)
        {
            rb.isKinematic = true;
            UnityEngine.Object.Destroy(laserBase);
        }
    }
}
