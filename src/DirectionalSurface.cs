/// <summary>
/// Pushes the player's rigidbody along this object's up direction for as long as they stay in
/// contact.
/// </summary>
[System.Serializable]
public class DirectionalSurface : UnityEngine.MonoBehaviour
{
    public float boostForce = 1;

    public virtual void OnCollisionStay(UnityEngine.Collision other)
    {
        // The boost is applied as a velocity change on every physics step of contact, so it keeps
        // adding speed.
        if (other.gameObject.GetComponent("PlayerMove"))
            other.gameObject.GetComponent<UnityEngine.Rigidbody>().AddForce(transform.up * boostForce, UnityEngine.ForceMode.VelocityChange);
    }
}
