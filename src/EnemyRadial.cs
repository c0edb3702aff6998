/// <summary>
/// Pushes a ring of 32 point objects outward along their local z axis each frame until the first
/// one reaches a limit. Then it flattens them all and puts them back at local z 1, so the sweep
/// starts again. Each frame it also marks its sibling alive, so a chain of these components wakes
/// one another. It stops moving the points for good once the player's won or warp flag is set.
/// </summary>
[System.Serializable]
public class EnemyRadial : UnityEngine.MonoBehaviour
{
    public EnemyRadial() {
        speed = 50.0F;
        limit = 50.0F;
        alive = true;
    }
    
    /// <summary>
    /// Found by name once in Start, then read every frame in Update, so the player object must
    /// exist when Start runs or Update throws.
    /// </summary>
    private UnityEngine.GameObject player;
    
    /// <summary>
    /// Local z units per second added to every point, so 50 on a 0.02 second frame moves each point
    /// 1 unit. It is set to zero permanently once the player wins or warps.
    /// </summary>
    public float speed;
    
    /// <summary>
    /// Local z that points[1] must stay below for the sweep to keep moving; reaching it switches
    /// Update to the reset branch.
    /// </summary>
    public float limit;
    
    /// <summary>
    /// Must hold at least 33 entries, because indexes 1 through 32 are read. Only points[1] decides
    /// when to reset, so all points are expected to start at the same z and move in lockstep.
    /// </summary>
    public UnityEngine.GameObject[] points;
    
    /// <summary>
    /// Nothing in this class clears the flag; while it is false, Update skips all movement and the
    /// sibling update.
    /// </summary>
    public bool alive;
    
    public UnityEngine.GameObject sibling;
    
    public virtual void Start()
    {
        player = UnityEngine.GameObject.Find("Jessica");
    }
    
    public virtual void Update()
    {
        // Zeroing speed does not stop the reset branch. If points[1] is already at or past the
        // limit, the flatten-and-reset still runs every frame; otherwise the points just freeze.
        if (player.GetComponent<PlayerMove>().won == true
            || player.GetComponent<PlayerMove>().warp == true)
        {
            speed = 0;
        }
        // If sibling is available, attribute the alive to it if the current object is alive
        if (alive == true)
        {
            // This runs every frame while alive, so the sibling is marked alive again and again,
            // and a chain of siblings turns alive one link after another.
            if (sibling != null)
            {
                sibling.GetComponent<EnemyRadial>().alive = true;
            }
            if (points[1].transform.localPosition.z < limit)
            {
                points[1].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[2].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[3].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[4].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[5].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[6].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[7].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[8].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[9].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[10].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[11].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[12].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[13].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[14].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[15].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[16].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[17].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[18].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[19].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[20].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[21].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[22].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[23].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[24].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[25].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[26].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[27].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[28].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[29].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[30].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[31].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                points[32].transform.localPosition += new UnityEngine.Vector3(0, 0, (speed * UnityEngine.Time.deltaTime));
                // After a reset the points sit at z 1 with zero depth. The next step, for example
                // 1 + 50 × 0.02 = 2, passes 1.5 and restores the depth, so the points show again
                // only after moving at least half a unit.
                if (points[1].transform.localPosition.z >= 1.5F)
                {
                    for (int i = 1; i <= 32; i++)
                    {
                        points[i].transform.localScale = new UnityEngine.Vector3(points[i].transform.localScale.x, points[i].transform.localScale.y, 1.815284F);
                    }
                }
            }
            else
            {
                // At or past the limit, every point gets zero local z scale and goes back to local
                // z 1, keeping its x and y.
                for (int i = 1; i <= 32; i++)
                {
                    points[i].transform.localScale = new UnityEngine.Vector3(points[i].transform.localScale.x, points[i].transform.localScale.y, 0);
                    points[i].transform.localPosition = new UnityEngine.Vector3(points[i].transform.localPosition.x, points[i].transform.localPosition.y, 1);
                }
            }
        }
    }
}
