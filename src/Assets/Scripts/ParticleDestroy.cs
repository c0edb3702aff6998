/*
 * Destroys its own game object once the attached particle system has no live particles left.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ParticleDestroy : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		if (!GetComponent<ParticleSystem>().IsAlive())
			Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
