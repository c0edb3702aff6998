[System.Serializable]
public class Movable : UnityEngine.MonoBehaviour
{
    public UnityEngine.Rigidbody rb;

    public float dragDefault;

    public float angularDragDefault;

    public System.Boolean useGravityDefault = true;
    public bool inWater;

    public bool inSea;

    public bool inSlime;

    public bool inStars;

    private UnityEngine.GameObject player;

    public bool launching;

    private float launchingTimer = 1;

    public virtual void Start()
    {
        player = UnityEngine.GameObject.Find("Jessica");
    }

    public virtual void Update()
    {
        System.Boolean isTrue = true;
        if (!inWater && !inSlime && !inStars && !inSea)
        {
            rb.drag = dragDefault;
            rb.angularDrag = angularDragDefault;
            if (useGravityDefault == isTrue)
                rb.useGravity = true;
        }
        else if (inWater == isTrue)
        {
            rb.drag = 1;
            rb.angularDrag = 1;
            rb.useGravity = false;
        }
        else if (inSlime == isTrue)
        {
            rb.drag = 3;
            rb.angularDrag = 3;
            rb.useGravity = false;
        }
        else if (inStars == isTrue)
        {
            rb.drag = dragDefault;
            rb.angularDrag = angularDragDefault;
            rb.useGravity = false;
        }
        else if (inSea == isTrue)
        {
            rb.drag = 0.5f;
            rb.angularDrag = 0.5f;
            if (useGravityDefault == isTrue)
                rb.useGravity = true;
        }
        if (player.GetComponent<PlayerMove>().won == true)
            rb.isKinematic = true;
        if (launching == isTrue)
            if (!(launchingTimer <= 0))
            launchingTimer -= UnityEngine.Time.deltaTime;
        else
        {
            launchingTimer = 1;
            launching = false;
        }
    }
}
