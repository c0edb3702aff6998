/// <summary>
/// Turns on a laser object when the player comes within chaseRange, keeps it at the sentry's
/// position and turns it gradually toward the player. It switches the laser off again once the
/// player is beyond ignoreRange. When the player's won or warp flag is set, the laser object is
/// destroyed.
/// </summary>
[System.Serializable]
public class EnemySentry : UnityEngine.MonoBehaviour
{
    public EnemySentry() {
        chaseRange = 50.0F;
        ignoreRange = 50.0F;
        laserSpeed = 2.5F;
    }
    
    private UnityEngine.GameObject player;
    
    public float chaseRange;
    
    public float ignoreRange;
    
    private bool attacking;
    
    public UnityEngine.GameObject laserBase;
    
    public float laserSpeed;
    
    public virtual void Start()
    {
        player = UnityEngine.GameObject.Find("Jessica");
        // laserBase must be assigned here, and it stays hidden until the player first comes near.
        laserBase.SetActive(false);
    }
    
    public virtual void Update()
    {
        if (attacking == false && laserBase != null)
        {
            if (UnityEngine.Vector3.Distance(transform.position, player.transform.position) < chaseRange)
            {
                attacking = true;
                laserBase.SetActive(true);
            }
        }
        else
        {
            if (laserBase != null)
            {
                laserBase.transform.position = transform.position;
                // Slerp by laserSpeed × deltaTime, for example 2.5 × 0.02 = 0.05, closes 5% of the
                // remaining angle each frame, so the turn slows as the aim nears the player.
                laserBase.transform.rotation = UnityEngine.Quaternion.Slerp(laserBase.transform.rotation, UnityEngine.Quaternion.LookRotation(player.transform.position - transform.position), laserSpeed * UnityEngine.Time.deltaTime);
                if (UnityEngine.Vector3.Distance(transform.position, player.transform.position) > ignoreRange)
                {
                    attacking = false;
                    // The laser is set to face world up before it is hidden, so each new
                    // activation starts its turn from the same pose.
                    laserBase.transform.rotation = UnityEngine.Quaternion.LookRotation(UnityEngine.Vector3.up);
                    laserBase.SetActive(false);
                }
            }
        }
        if (player.GetComponent<PlayerMove>().won == true
            || player.GetComponent<PlayerMove>().warp == true)
        {
            // Once destroyed, laserBase compares equal to null, so both branches above skip it
            // from then on.
            UnityEngine.Object.Destroy(laserBase);
        }
    }
}
