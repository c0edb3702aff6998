using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Cake : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (!!collision.gameObject.GetComponent(typeof(PlayerMove)))
		{
			((PlayerMove)(collision.gameObject.GetComponent(typeof(PlayerMove)))).Win();
			if (!!GetComponent(typeof(MirrorOnly)))
			{
				((MirrorOnly)GetComponent(typeof(MirrorOnly))).rendsVisible.SetActive(true);
				((MirrorOnly)GetComponent(typeof(MirrorOnly))).rendsInvisible.SetActive(false);
			}
		}
	}


}
