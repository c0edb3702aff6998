/// <summary>
/// Works like the contact hazard but runs every physics step while a collider overlaps, so a player
/// who becomes eligible mid-overlap, for example when warping ends, is still killed.
/// </summary>
[System.Serializable]
public class HotTrigger : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerStay(UnityEngine.Collider collider)
    {
        if (collider.gameObject.GetComponent("PlayerMove")
            && collider.gameObject.GetComponent<PlayerMove>().alive == true
            && collider.gameObject.GetComponent<PlayerMove>().won == false
            && collider.gameObject.GetComponent<PlayerMove>().warp == false)
        {
            collider.gameObject.GetComponent<PlayerMove>().Die();
        }
        if (collider.gameObject.GetComponent("Barrel"))
        {
            collider.gameObject.GetComponent<Barrel>().Explode();
        }
    }
}
