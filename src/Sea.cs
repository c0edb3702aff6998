/*
 * Handles the sea surface. Each frame it compares the camera's height with this object's to switch
 * the underwater overlay and the water tile. Its trigger plays a splash, emits 25 particles and
 * sets inSea on anything that enters or leaves. Start must find the object named Camera before
 * Update runs.
 */
using UnityEngine;

public class Sea : MonoBehaviour
{
	GameObject cam;
	AudioSource camAudio;
	public AudioSource selfAudio;
	GameObject camOverlay;
	bool overlayActive = false;
	public ParticleSystem splashEffect;
	public AudioClip audioSplash;
	/// <summary>
	/// Positional splashes from selfAudio play at half this, 0.025; the player's splash on the
	/// camera plays at the full 0.05.
	/// </summary>
	float volume = 0.05f;
	public GameObject waterTile;

	// Use this for initialization
	public virtual void Start () {
		cam = GameObject.Find("Camera");
		camAudio = cam.GetComponent<AudioSource>();
		camOverlay = cam.GetComponent<CameraManager>().overlaySea;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		//Below the sea surface
		if(cam.transform.position.y < transform.position.y){
			camOverlay.SetActive(true);
			overlayActive = true;
						waterTile.SetActive(false);
		}
		//Above the sea surface
		else{
			// The overlay is switched off only once after surfacing, while the water tile is
			// re-enabled every frame above the surface.
			if(overlayActive==true){
				overlayActive = false;
								camOverlay.SetActive(false);
			}
			waterTile.SetActive(true);
		}
	}
	
	public virtual void OnTriggerEnter(Collider collider){
		// The splash source moves to the collider so the sound comes from where it crossed; an
		// object with both Movable and PlayerMove gets both sounds.
		selfAudio.transform.position = collider.transform.position;
		//Movable - player or item
		if(collider.gameObject.GetComponent("Movable")){
						selfAudio.PlayOneShot(audioSplash, volume*0.5f);
						collider.gameObject.GetComponent<Movable>().inSea = true;
						}
		//Player - audio overlay
		if(collider.gameObject.GetComponent("PlayerMove")){
						camAudio.PlayOneShot(audioSplash, volume);
						collider.gameObject.GetComponent<PlayerMove>().inSea = true;
						}
		splashEffect.transform.position = collider.transform.position;
		splashEffect.Emit(25);
	}
	
	public virtual void OnTriggerExit(Collider collider){
		selfAudio.transform.position = collider.transform.position;
		//Movable - player or item
		if(collider.gameObject.GetComponent("Movable")){
						selfAudio.PlayOneShot(audioSplash, volume*0.5f);
						collider.gameObject.GetComponent<Movable>().inSea = false;
						}
		//Player - audio overlay
		if(collider.gameObject.GetComponent("PlayerMove")){
						camAudio.PlayOneShot(audioSplash, volume);
						collider.gameObject.GetComponent<PlayerMove>().inSea = false;
						}
		splashEffect.transform.position = collider.transform.position;
		splashEffect.Emit(25);
	}
}
