/*
 * A spinning pickup: its parent turns 100 degrees per second about Y. When a PlayerMove object
 * touches it, it plays a sound, enables the camera effects its flags select, sets fxOn on
 * Jessica's PlayerMove and destroys the parent.
 */
using UnityEngine;

public class Wand : MonoBehaviour
{
	public GameObject parentObject;
	GameObject cam;
	AudioSource camAudio;
	public AudioClip audioGet;
	float volume = 0.05f;
	public bool cCC = false;
	public bool lUT = false;

	// Use this for initialization
	public virtual void Start () {
		cam = GameObject.Find("Camera");
		camAudio = cam.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		//Rotate around Y axis
		parentObject.transform.Rotate(Vector3.up * 100 * Time.deltaTime);
	}
	
	public virtual void OnCollisionEnter(Collision collision){
		if(collision.gameObject.GetComponent("PlayerMove")){
			camAudio.PlayOneShot(audioGet, volume);
						if(cCC==true)
							cam.GetComponent<ColorCorrectionCurves>().enabled = true;
						if(lUT==true)
							cam.GetComponent<SimpleLUT>().enabled = true;
						GameObject.Find("Jessica").GetComponent<PlayerMove>().fxOn=true;
			Destroy(parentObject);
		}
	}
}
