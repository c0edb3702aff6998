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
		if (!!collision.gameObject.GetComponent(typeof(PlayerMove)) && !got)
		{
			got = true;
            ((PlayerMove)(collision.gameObject.GetComponent(typeof(PlayerMove)))).returnWarp = true;
            ((PlayerMove)(collision.gameObject.GetComponent(typeof(PlayerMove)))).nextLevel = levelName;
			((PlayerMove)collision.gameObject.GetComponent(typeof(PlayerMove))).Warp();
		}
	}


}
