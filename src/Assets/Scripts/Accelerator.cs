/*
 * Kicks objects upward along this object's up axis while they stay in its trigger, flagging each
 * Movable or PlayerMove as launching and playing the launch clip through the camera's AudioSource.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Accelerator : MonoBehaviour
{
	private AudioSource camAudio;
	public float launchForce = 100;
	public AudioClip audioLaunch;
	private float volume = 0.2f;
	// Start is called before the first frame update
	public virtual void Start()
	{
		camAudio = GameObject.Find("Camera").GetComponent<AudioSource>();
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// The launching check keeps one object from being kicked again on each physics step it
		// stays inside; Movables play the sound only if they also carry a Barrel.
		if (other.gameObject.GetComponent<Movable>() && other.gameObject.GetComponent<Movable>().launching == false)
		{
			other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			other.gameObject.GetComponent<Movable>().launching = true;
			other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			// VelocityChange ignores mass: with launchForce 100 the body gains 100 units per
			// second along transform.up at once.
			other.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * launchForce, ForceMode.VelocityChange);
			if (other.gameObject.GetComponent<Barrel>())
			{
				camAudio.PlayOneShot(audioLaunch, volume);
			}
		}
		if (other.gameObject.GetComponent<PlayerMove>() && other.gameObject.GetComponent<PlayerMove>().launching == false)
		{
			other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			other.gameObject.GetComponent<PlayerMove>().launching = true;
			other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			other.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * launchForce, ForceMode.VelocityChange);
			camAudio.PlayOneShot(audioLaunch, volume);

		}
	}


}
