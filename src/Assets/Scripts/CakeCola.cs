using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CakeCola : MonoBehaviour
{
	private bool got;
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (!!collision.gameObject.GetComponent(typeof(PlayerMove)) && !got)
		{
			got = true;
			((PlayerMove)collision.gameObject.GetComponent(typeof(PlayerMove))).Warp();
		}
	}


}
