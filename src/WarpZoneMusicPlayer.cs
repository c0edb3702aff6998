/*
 * When a PlayerMove object enters this trigger while trackPlaying is false, the code sets
 * trackPlaying and passes this object, track and vol to MusicManager's WarpZoneMusicManager.
 */
using UnityEngine;

public class WarpZoneMusicPlayer : MonoBehaviour
{
	public bool trackPlaying;
	public AudioClip track;
	public float vol = 1f;

	public virtual void OnTriggerEnter(Collider collider)
	{
		if(collider.gameObject.GetComponent("PlayerMove") && trackPlaying==false)
		{
			trackPlaying = true;
			GameObject.Find("MusicManager").GetComponent<WarpZoneMusicManager>().SetTrack(gameObject, track, vol);
		}
	}
}
