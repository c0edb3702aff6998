/*
 * Slime volume. It shows a camera overlay while the camera is inside the ball. On trigger enter
 * and exit, it flags Movable and PlayerMove objects as in or out of slime, plays a splash and
 * bursts particles at the collider.
 */
using UnityEngine;

[System.Serializable]
public class SlimeBall : MonoBehaviour
{
	public GameObject cam;
	public AudioSource camAudio;
	public AudioSource selfAudio;
	public GameObject camOverlay;
	bool overlayActive;
	public ParticleSystem splashEffect;
	public AudioClip audioSplash;
	float volume = 0.125f;
	
	// Update is called once per frame
	public void Update ()
	{
		// The camera counts as inside when it is closer than half the y scale, so a y scale of 6
		// shows the overlay within 3 units of the centre.
		if(Vector3.Distance(transform.position, cam.transform.position) < transform.localScale.y * 0.5f)
		{
			camOverlay.SetActive(true);
			overlayActive = true;
		}
		else if(overlayActive==true)
		{
			// overlayActive makes the overlay switch off once on leaving, rather than every frame
			// outside.
			overlayActive = false;
			camOverlay.SetActive(false);
		}
	}
	public void OnTriggerEnter (Collider collider)
	{
		if(collider.gameObject.GetComponent<Movable>())
		{
			selfAudio.PlayOneShot(audioSplash, volume);
			collider.gameObject.GetComponent<Movable>().inSlime = true;
		}
		if(collider.gameObject.GetComponent<PlayerMove>())
		{
			camAudio.PlayOneShot(audioSplash, volume);
			collider.gameObject.GetComponent<PlayerMove>().inSlime = true;
		}
		// The splash fires for any collider, even one with neither component.
		splashEffect.transform.position = collider.transform.position;
		splashEffect.Emit(12);
	}
	public void OnTriggerExit (Collider collider)
	{
		if(collider.gameObject.GetComponent<Movable>())
		{
			selfAudio.PlayOneShot(audioSplash, volume);
			collider.gameObject.GetComponent<Movable>().inSlime = false;
		}
		if(collider.gameObject.GetComponent<PlayerMove>())
		{
			camAudio.PlayOneShot(audioSplash, volume);
			collider.gameObject.GetComponent<PlayerMove>().inSlime = false;
		}
		splashEffect.transform.position = collider.transform.position;
		splashEffect.Emit(13);
	}
}
