/*
 * Acts as the sight beam for the EnemySentryQueen on queen. While on, it stretches to the hit
 * point and locks the queen onto a living player it hits. Once on is false, it deactivates itself.
 */
using UnityEngine;

[System.Serializable]
public class LaserQueen : MonoBehaviour
{
	public GameObject queen;
	public bool on = true;
	public GameObject player;
	
	// Update is called once per frame
	public void Update ()
	{
		if (on == true)
		{
			Ray ray = new Ray(transform.position, transform.forward);
			RaycastHit hit = new RaycastHit();
			Vector3 beamScale = transform.localScale;
			if(Physics.Raycast(ray, out hit))
			{
				// The length is the hit distance times 5, plus 1, so a target 4 units away gives z
				// 21. With no hit, z is set to 10000.
				beamScale.z = 5 * Vector3.Distance(transform.position,hit.point) + 1;
				transform.localScale = beamScale;
				if(hit.transform == player.transform && player.GetComponent<PlayerMove>().alive==true && queen.GetComponent<EnemySentryQueen>().lockedOn==false)
				{
					queen.GetComponent<EnemySentryQueen>().lockedOn = true;
				}
			}
			else
			{
				beamScale.z = 10000;
				transform.localScale = beamScale;
			}
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}
}
