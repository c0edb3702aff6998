/*
 * Spinning collectible whose collected state persists in PlayerPrefs under "cd" plus id: Start
 * removes it if the key is already 1, and touching the player plays the pickup sound, saves the
 * key and destroys the parent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Cd : MonoBehaviour
{
	public GameObject parentObject;
	private AudioSource camAudio;
	public AudioClip audioGet;
	private float volume = 0.05f;
	public int id;
	// Start is called before the first frame update
	public virtual void Start()
	{
		camAudio = GameObject.Find("Camera").GetComponent<AudioSource>();
		if (PlayerPrefs.GetInt("cd" + id, 0) == 1)
		{
			Destroy(parentObject);
		}
	}

	// Update is called once per frame
	public virtual void Update()
	{
		// Turns 100 degrees per second around its local up axis, independent of frame rate.
		parentObject.transform.Rotate(Vector3.up * 100 * Time.deltaTime);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.GetComponent<PlayerMove>())
		{
			camAudio.PlayOneShot(audioGet, volume);
			PlayerPrefs.SetInt("cd" + id, 1);
			Destroy(parentObject);
		}
	}


}
