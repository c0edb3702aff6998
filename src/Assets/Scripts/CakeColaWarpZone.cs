/*
 * On first player contact, stores levelName and a return-warp flag on the player before calling
 * its Warp; the got flag blocks repeat triggers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CakeColaWarpZone : MonoBehaviour
{
	private bool got;
	public string levelName;
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.GetComponent<PlayerMove>() && !got)
		{
			got = true;
			collision.gameObject.GetComponent<PlayerMove>().returnWarp = true;
			collision.gameObject.GetComponent<PlayerMove>().nextLevel = levelName;
			collision.gameObject.GetComponent<PlayerMove>().Warp();
		}
	}


}
