/*
 * SetTrack clears trackPlaying on musicPlayers 1 to 20 except the caller, so the array needs at
 * least 21 entries. It then loads the clip and volume into the shared player and toggles its
 * object off and on.
 */
using UnityEngine;

public class WarpZoneMusicManager : MonoBehaviour
{
	public GameObject musicPlayer;
	public AudioSource musicPlayerAudio;
	public GameObject[] musicPlayers;

	public virtual void SetTrack(GameObject currentPlayer, AudioClip track, float vol)
	{
		for(int i=1; i<=20; ++i)
		{
			if(musicPlayers[i]!= currentPlayer)
				musicPlayers[i].GetComponent<WarpZoneMusicPlayer>().trackPlaying = false;
		}
		
		musicPlayerAudio.clip = track;
		musicPlayerAudio.volume = vol;
		musicPlayer.SetActive(false);
		musicPlayer.SetActive(true);
	}
}
