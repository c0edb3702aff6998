/// <summary>
/// While on, casts a ray forward each frame, stretches the beam to the hit point, kills a living
/// player or explodes a barrel it hits, and places sparks there. When off, it hides the beam, the
/// sparks and its own object, and passes the state to a sibling laser, so a chain switches on or
/// off link by link.
/// </summary>
[System.Serializable]
public class Laser : UnityEngine.MonoBehaviour
{
    public Laser() {
        on = true;
    }
    
    public bool on;
    
    private UnityEngine.GameObject player;
    
    public UnityEngine.LineRenderer glowLine;
    
    public UnityEngine.GameObject sparks;
    
    public UnityEngine.GameObject sibling;
    
    public virtual void Start()
    {
        player = UnityEngine.GameObject.Find("Jessica");
    }
    
    public virtual void Update()
    {
        if (on == true)
        {
            UnityEngine.Ray ray = new UnityEngine.Ray(transform.position, transform.forward);
            UnityEngine.RaycastHit hit = new UnityEngine.RaycastHit();
            if (UnityEngine.Physics.Raycast(ray, out hit))
            {
                // Depth is 5 × distance + 1, so a hit 4 units away gives 21; the glow line end
                // below is depth / 5, which is 4.2 local units.
                transform.localScale = new UnityEngine.Vector3(transform.localScale.x, transform.localScale.y, 5 * UnityEngine.Vector3.Distance(transform.position, hit.point) + 1);
                // Damage player
                if (hit.transform == player.transform
                    && player.GetComponent<PlayerMove>().alive == true)
                {
                    player.GetComponent<PlayerMove>().Die();
                }
                if (hit.transform.GetComponent("Barrel"))
                {
                    hit.transform.GetComponent<Barrel>().Explode();
                }
                sparks.gameObject.SetActive(true);
                sparks.transform.position = hit.point;
            }
            else
            {
                sparks.gameObject.SetActive(false);
                // With no hit the depth is 10000, which puts the glow line end at 2000.
                transform.localScale = new UnityEngine.Vector3(transform.localScale.x, transform.localScale.y, 10000);
            }
            glowLine.SetPosition(1, new UnityEngine.Vector3(0, 0, (transform.localScale.z / 5)));
            // If sibling is available, attribute the on to it
            if (sibling != null)
            {
                sibling.GetComponent<Laser>().on = true;
            }
        }
        else
        {
            // if sibling not null, make it's on false
            if (sibling != null)
            {
                sibling.GetComponent<Laser>().on = false;
            }
            glowLine.gameObject.SetActive(false);
            sparks.gameObject.SetActive(false);
            // An inactive object gets no more Update calls, so this instance stays off until
            // something reactivates it. on must also be true for it to draw again.
            gameObject.SetActive(false);
        }
    }
}
