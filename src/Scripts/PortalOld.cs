/*
 * While a living player touches this portal, it marks the warp as a return warp and sets nextLevel
 * to level before calling Warp. This repeats every physics step the contact lasts.
 */
using UnityEngine;

[System.Serializable]
public class PortalOld : MonoBehaviour
{
	public string level;
	
	public void OnCollisionStay (Collision collision)
	{
		if(collision.gameObject.GetComponent<PlayerMove>() && collision.gameObject.GetComponent<PlayerMove>().alive==true)
		{
			collision.gameObject.GetComponent<PlayerMove>().returnWarp = true;
			collision.gameObject.GetComponent<PlayerMove>().nextLevel = level;
			collision.gameObject.GetComponent<PlayerMove>().Warp();
		}
	}
}
