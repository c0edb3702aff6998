/*
 * Sets permanentOverride on the attached MirrorOnly component when something collides with this
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class VisibleWhenTouched : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Objects without PlayerMove count only when the relative speed is 5 or more, while
		// PlayerMove objects count at any speed.
		if (!collision.gameObject.GetComponent("PlayerMove"))
			if (collision.relativeVelocity.magnitude < 5)
				return;
		GetComponent<MirrorOnly>().permanentOverride = true;
	}

	public virtual void Main()
	{
	}
}
