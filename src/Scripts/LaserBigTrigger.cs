/*
 * Handles objects entering the beam trigger. A living player dies, and any other rigidbody gets an
 * instant upward velocity change of 25. A barrel explodes in either case.
 */
using UnityEngine;

[System.Serializable]
public class LaserBigTrigger : MonoBehaviour
{
	public GameObject player;
	
	public void OnTriggerEnter (Collider other)
	{
		if(other.gameObject == player && player.GetComponent<PlayerMove>().alive==true)
		{
			player.GetComponent<PlayerMove>().Die();
		}
		else if(other.gameObject.GetComponent<Rigidbody>())
		{
			other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 25, ForceMode.VelocityChange);
		}
		
		if(other.gameObject.GetComponent<Barrel>())
		{
			other.gameObject.GetComponent<Barrel>().Explode();
		}
	}
}
