/*
 * When the player touches the cake it calls the player's Win and, if a MirrorOnly is attached,
 * shows its visible group and hides the invisible one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Cake : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.GetComponent<PlayerMove>())
		{
			collision.gameObject.GetComponent<PlayerMove>().Win();
			if (GetComponent<MirrorOnly>())
			{
				GetComponent<MirrorOnly>().rendsVisible.SetActive(true);
				GetComponent<MirrorOnly>().rendsInvisible.SetActive(false);
			}
		}
	}


}
