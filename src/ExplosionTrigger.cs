/// <summary>
/// Acts as a short-lived blast volume. For one second it sets off barrels, kills a living player
/// who has not won, shoves other rigidbodies away and shatters forcefield walls it overlaps, then
/// destroys its own object.
/// </summary>
[System.Serializable]
public class ExplosionTrigger : UnityEngine.MonoBehaviour
{
    public ExplosionTrigger() {
        timer = 1.0F;
    }
    
    /// <summary>
    /// Remaining lifetime in seconds, counted down by deltaTime in Update.
    /// </summary>
    private float timer;
    
    public virtual void OnTriggerEnter(UnityEngine.Collider collider)
    {
        if (collider.gameObject.GetComponent("Barrel"))
        {
            collider.gameObject.GetComponent<Barrel>().DelayedExplode();
        }
        if (collider.gameObject.GetComponent("PlayerMove"))
        {
            if (collider.gameObject.GetComponent<PlayerMove>().alive == true
                && collider.gameObject.GetComponent<PlayerMove>().won == false)
            {
                collider.gameObject.GetComponent<PlayerMove>().Die();
            }
        }
        else
        {
            if (collider.gameObject.GetComponent<UnityEngine.Rigidbody>())
            {
                // Reached by any collider without PlayerMove, barrels included. The push is the
                // offset from the blast centre times 5, applied as an instant velocity change, so
                // it grows with distance: an object 2 units away gains 10 units per second.
                collider.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce((collider.transform.position - transform.position) * 5, UnityEngine.ForceMode.VelocityChange);
            }
        }
    }
    
    public virtual void OnTriggerStay(UnityEngine.Collider collider)
    {
        if (collider.gameObject.GetComponent("ForcefieldWall"))
        {
            collider.gameObject.GetComponent<ForcefieldWall>().Shatter();
        }
    }
    
    public virtual void Update()
    {
        if (timer > 0)
        {
            timer -= UnityEngine.Time.deltaTime;
        }
        else
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }
}
