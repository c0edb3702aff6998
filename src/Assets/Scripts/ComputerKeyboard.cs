/*
 * Hackable computer: while a living player stays in its trigger and it is not yet hacked, the
 * player is flagged as hacking and Update drains the blackout bars one after another. When the
 * first five bars are empty it marks itself hacked and fires its optional targets: activating one
 * object, deactivating another, switching a laser off, setting a radial enemy alive, or quitting
 * the application when terminal is set. ComputerReset refills the bars so it can be hacked again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ComputerKeyboard : MonoBehaviour
{
	private AudioSource camAudio;
	private bool playerIn;
	public GameObject targetLaserDevice;
	public GameObject targetActivate;
	public GameObject targetDeactivate;
	public GameObject targetEnemyRadial;
	public Transform[] blackout;
	private bool hacked;
	private float hackSpeed = 0.5f;
	public AudioClip audioHacked;
	private float volume = 0.05f;
	public bool terminal;
	// Start is called before the first frame update
	public virtual void Start()
	{
		camAudio = GameObject.Find("Camera").GetComponent<AudioSource>();
	}

	public virtual void OnTriggerStay(Collider collider)
	{
		if (collider.gameObject.GetComponent<PlayerMove>())
		{
			// Once hacked, or when the player is dead, both flags are cleared even though the
			// player is still inside, which stops the drain.
			if (!hacked && collider.gameObject.GetComponent<PlayerMove>().alive == true)
			{
				playerIn = true;
				collider.gameObject.GetComponent<PlayerMove>().hacking = true;
			}
			else
			{
				playerIn = false;
				collider.gameObject.GetComponent<PlayerMove>().hacking = false;
			}
		}
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.GetComponent<PlayerMove>())
		{
			playerIn = false;
			collider.gameObject.GetComponent<PlayerMove>().hacking = false;
		}
	}

	public virtual void ComputerReset()
	{
		// Refills every bar to the same fixed width and clears hacked so the drain can start over.
		for (int i = 0; i < blackout.Length; i++)
		{
			Vector3 scale = blackout[i].localScale;
			scale.x = 0.2351041f;
			blackout[i].localScale = scale;
		}
		hacked = false;
	}

	// Update is called once per frame
	public virtual void Update()
	{
		if (!hacked && playerIn == true)
		{
			// Only the first non-empty bar shrinks each frame, so blackout needs at least five
			// entries; at hackSpeed 0.5 a bar of width 0.2351041 empties in about 0.47 s, five in
			// about 2.35 s.
			if (blackout[0].localScale.x > 0)
			{
				Vector3 scale = blackout[0].localScale;
				scale.x -= hackSpeed * Time.deltaTime;
				blackout[0].localScale = scale;
			}
			else
			{
				if (blackout[1].localScale.x > 0)
				{
					Vector3 scale = blackout[1].localScale;
					scale.x -= hackSpeed * Time.deltaTime;
					blackout[1].localScale = scale;
				}
				else
				{
					if (blackout[2].localScale.x > 0)
					{
						Vector3 scale = blackout[2].localScale;
						scale.x -= hackSpeed * Time.deltaTime;
						blackout[2].localScale = scale;
					}
					else
					{
						if (blackout[3].localScale.x > 0)
						{
							Vector3 scale = blackout[3].localScale;
							scale.x -= hackSpeed * Time.deltaTime;
							blackout[3].localScale = scale;
						}
						else
						{
							if (blackout[4].localScale.x > 0)
							{
								Vector3 scale = blackout[4].localScale;
								scale.x -= hackSpeed * Time.deltaTime;
								blackout[4].localScale = scale;
							}
							else
							{
								// hacked is set first, so this branch runs once; each target is
								// optional and skipped when null.
								hacked = true;
								if (!terminal)
								{
									camAudio.PlayOneShot(audioHacked, volume);
								}
								if (targetActivate != null)
								{
									targetActivate.SetActive(true);
								}
								if (targetDeactivate != null)
								{
									targetDeactivate.SetActive(false);
								}
								if (targetLaserDevice != null)
								{
									targetLaserDevice.GetComponent<Laser>().on = false;
								}
								if (targetEnemyRadial != null)
								{
									targetEnemyRadial.GetComponent<EnemyRadial>().alive = true;
								}
								if (terminal == true)
								{
									Application.Quit();
								}
							}
						}
					}
				}
			}
			// The last decrement can overshoot below zero, so widths are clamped to 0 to keep the
			// bars from flipping over.
			for (int i = 0; i < blackout.Length; i++)
			{
				if (blackout[i].localScale.x < 0)
				{
					Vector3 scale = blackout[i].localScale;
					scale.x = 0;
					blackout[i].localScale = scale;
				}
			}
		}
	}


}
