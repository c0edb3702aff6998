/// <summary>
/// Sets a rigidbody's drag and gravity each frame from the medium flags, freezes the body once the
/// player has won, and clears the launching flag about a second after it is set.
/// </summary>
[System.Serializable]
public class Movable : UnityEngine.MonoBehaviour
{
    public UnityEngine.Rigidbody rb;

    public float dragDefault;

    public float angularDragDefault;

    public bool useGravityDefault = true;
    public bool inWater;

    public bool inSea;

    public bool inSlime;

    public bool inStars;

    private UnityEngine.GameObject player;

    public bool launching;

    private float launchingTimer = 1;

    public virtual void Start()
    {
        // Looks up the player object by name once. Update reads its PlayerMove every frame, so the
        // lookup must succeed.
        player = UnityEngine.GameObject.Find("Jessica");
    }

    public virtual void Update()
    {
        // When several flags are set, water wins over slime, slime over stars and stars over sea.
        if (!inWater && !inSlime && !inStars && !inSea)
        {
            rb.drag = dragDefault;
            rb.angularDrag = angularDragDefault;
            // Gravity is only switched back on, never off. With useGravityDefault false, the body
            // keeps whatever gravity state it last had.
            if (useGravityDefault == true)
                rb.useGravity = true;
        }
        else if (inWater == true)
        {
            rb.drag = 1;
            rb.angularDrag = 1;
            rb.useGravity = false;
        }
        else if (inSlime == true)
        {
            rb.drag = 3;
            rb.angularDrag = 3;
            rb.useGravity = false;
        }
        else if (inStars == true)
        {
            rb.drag = dragDefault;
            rb.angularDrag = angularDragDefault;
            rb.useGravity = false;
        }
        else if (inSea == true)
        {
            // The sea halves drag to 0.5 but keeps default gravity, unlike water and slime, which
            // float the body.
            rb.drag = 0.5f;
            rb.angularDrag = 0.5f;
            if (useGravityDefault == true)
                rb.useGravity = true;
        }
        if (player.GetComponent<PlayerMove>().won == true)
            rb.isKinematic = true;
        if (launching == true)
        {
            // The countdown uses scaled time, so it pauses with the game. The timer is refilled to
            // 1 whenever launching clears.
            if (launchingTimer > 0)
                launchingTimer -= UnityEngine.Time.deltaTime;
            else
            {
                launchingTimer = 1;
                launching = false;
            }
        }
    }
}
