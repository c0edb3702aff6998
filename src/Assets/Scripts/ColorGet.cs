/*
 * Colour pickup saved in PlayerPrefs under "color" plus id: Start removes it if already collected,
 * and player contact plays the sound, saves the key and destroys it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ColorGet : MonoBehaviour
{
	public AudioSource camAudio;
	public AudioClip audioGet;
	private float volume = 0.05f;
	public int id;
	public Renderer rend;
	public Material[] mats;
	// Start is called before the first frame update
	public virtual void Start()
	{
		camAudio = GameObject.Find("Camera").GetComponent<AudioSource>();
		// id also picks the material from mats, so it must be a valid index into that array.
		rend.material = mats[id];
		if (PlayerPrefs.GetInt("color" + id, 0) == 1)
		{
			Destroy(gameObject);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.GetComponent<PlayerMove>())
		{
			camAudio.PlayOneShot(audioGet, volume);
			PlayerPrefs.SetInt("color" + id, 1);
			Destroy(gameObject);
		}
	}


}
