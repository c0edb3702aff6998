/*
 * Star stream trigger that marks Movable and PlayerMove objects as inStars between entry and exit
 * and, on every physics step in between, pushes them along its up axis while cancelling any
 * downward fall.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Conveyor : MonoBehaviour
{
	public Transform trans;
	private int driftForce = 25;
	public ParticleSystem starParticles;
	// Start is called before the first frame update
	public virtual void Start()
	{
		// Particle lifetime follows trans's z scale: a z scale of 4 gives stars that live 4.25
		// seconds.
		starParticles.startLifetime = trans.localScale.z + 0.25f;
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.GetComponent<Movable>())
		{
			collider.gameObject.GetComponent<Movable>().inStars = true;
		}
		if (collider.gameObject.GetComponent<PlayerMove>())
		{
			collider.gameObject.GetComponent<PlayerMove>().inStars = true;
		}
	}

	public virtual void OnTriggerStay(Collider collider)
	{
		if (collider.gameObject.GetComponent<Movable>())
		{
			// EnemyNano bodies get five times the push, 125 instead of 25 units per second
			// squared, applied as Acceleration so mass doesn't matter.
			if (collider.gameObject.GetComponent<EnemyNano>())
			{
				collider.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * driftForce * 5, ForceMode.Acceleration);
			}
			else
			{
				collider.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * driftForce, ForceMode.Acceleration);
			}
			// Only the world y component is zeroed and only when negative, so objects never sink
			// in the stream but keep any rising or sideways motion.
			if (collider.gameObject.GetComponent<Rigidbody>().velocity.y < 0)
			{
				Vector3 velocity = collider.gameObject.GetComponent<Rigidbody>().velocity;
				velocity.y = 0;
				collider.gameObject.GetComponent<Rigidbody>().velocity = velocity;
			}
		}
		if (collider.gameObject.GetComponent<PlayerMove>())
		{
			collider.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * driftForce, ForceMode.Acceleration);
			if (collider.gameObject.GetComponent<Rigidbody>().velocity.y < 0)
			{
				Vector3 velocity = collider.gameObject.GetComponent<Rigidbody>().velocity;
				velocity.y = 0;
				collider.gameObject.GetComponent<Rigidbody>().velocity = velocity;
			}
		}
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.GetComponent<Movable>())
		{
			collider.gameObject.GetComponent<Movable>().inStars = false;
		}
		if (collider.gameObject.GetComponent<PlayerMove>())
		{
			collider.gameObject.GetComponent<PlayerMove>().inStars = false;
		}
	}


}
