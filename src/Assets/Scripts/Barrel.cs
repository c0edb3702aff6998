/*
 * Barrel that blows up either at once through Explode or 0.3 seconds after DelayedExplode, with
 * the delay counted down in Update.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Barrel : MonoBehaviour
{
	private GameObject player;
	public GameObject deathEffect;
	public GameObject explosionTrigger;
	public GameObject explosionAudio;
	private float delayTimer = 0.3f;
	private bool exploding;
	// Start is called before the first frame update
	public virtual void Start()
	{
		player = GameObject.Find("Jessica");
	}

	public virtual void Explode()
	{
		// The death effect, explosion trigger and audio objects are enabled and detached from the
		// barrel first so they survive when the barrel itself is destroyed.
		deathEffect.SetActive(true);
		deathEffect.transform.SetParent(null);
		explosionTrigger.SetActive(true);
		explosionTrigger.transform.SetParent(null);
		explosionAudio.SetActive(true);
		explosionAudio.transform.SetParent(null);
		Destroy(gameObject);
	}

	public virtual void DelayedExplode()
	{
		exploding = true;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (exploding == true)
		{
			if (delayTimer > 0)
			{
				delayTimer -= Time.deltaTime;
			}
			else
			{
				Explode();
			}
		}
	}


}
