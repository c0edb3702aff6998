/*
 * Warps the player on first contact; the got flag stops any later collision from warping again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CakeCola : MonoBehaviour
{
	private bool got;
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.GetComponent<PlayerMove>() && !got)
		{
			got = true;
			collision.gameObject.GetComponent<PlayerMove>().Warp();
		}
	}


}
