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
		camAudio = (GameObject.Find("Camera").GetComponent<AudioSource>());
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (!!other.gameObject.GetComponent(typeof(Movable)) && ((Movable)other.gameObject.GetComponent(typeof(Movable))).launching == false)
		{
			other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			((Movable)other.gameObject.GetComponent(typeof(Movable))).launching = true;
			other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			other.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * launchForce, ForceMode.VelocityChange);
			if (!!other.gameObject.GetComponent(typeof(Barrel)))
			{
				camAudio.PlayOneShot(audioLaunch, volume);
			}
		}
		if (!!other.gameObject.GetComponent(typeof(PlayerMove)) && ((PlayerMove)other.gameObject.GetComponent(typeof(PlayerMove))).launching == false)
		{
			other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			((PlayerMove)other.gameObject.GetComponent(typeof(PlayerMove))).launching = true;
			other.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			other.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * launchForce, ForceMode.VelocityChange);
			camAudio.PlayOneShot(audioLaunch, volume);

		}
	}


}
