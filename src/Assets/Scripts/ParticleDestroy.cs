using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ParticleDestroy : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		if (!((ParticleSystem)GetComponent(typeof(ParticleSystem))).IsAlive())
			Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
