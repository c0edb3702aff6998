/// <summary>
/// On first contact, kills a player who is alive, has not won and is not warping, and explodes any
/// barrel. Only collision enter is handled, so an object already resting against it is not checked
/// again.
/// </summary>
[System.Serializable]
public class Hot : UnityEngine.MonoBehaviour
{
    public virtual void OnCollisionEnter(UnityEngine.Collision collision)
    {
        if (collision.gameObject.GetComponent("PlayerMove")
            && collision.gameObject.GetComponent<PlayerMove>().alive == true
            && collision.gameObject.GetComponent<PlayerMove>().won == false
            && collision.gameObject.GetComponent<PlayerMove>().warp == false)
        {
            collision.gameObject.GetComponent<PlayerMove>().Die();
        }
        if (collision.gameObject.GetComponent("Barrel"))
        {
            collision.gameObject.GetComponent<Barrel>().Explode();
        }
    }
}
