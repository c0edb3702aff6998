/*
 * Each frame moves the target onto the player and stores flatForward, the unit horizontal
 * direction from camera to compass.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CameraManager : MonoBehaviour
{
	public GameObject player;
	public Vector3 flatForward;
	public Transform compass;
	public Transform target;
	public GameObject overlayWater;
	public GameObject overlaySea;
	// Update is called once per frame
	public virtual void Update()
	{
		target.position = player.transform.position;
		// The camera's y is replaced by the compass's, so the offset is flat: camera (0,5,0) and
		// compass (3,1,4) give (3,0,4)/5 = (0.6,0,0.8).
		flatForward = (compass.transform.position - new Vector3(transform.position.x, compass.transform.position.y, transform.position.z)) / Vector3.Distance(compass.transform.position, new Vector3(transform.position.x, compass.transform.position.y, transform.position.z));
	}


}
