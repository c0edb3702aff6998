/*
 * Blinks target in a loop: it stays active for timerOnMax seconds, then inactive for timerOffMax
 * seconds, with each phase counted down by frame time.
 */
using UnityEngine;

[System.Serializable]
public class Flickerer : MonoBehaviour
{
	public GameObject target;
	float timerOn;
	float timerOff;
	public float timerOnMax = 10f;
	public float timerOffMax = 10f;
	public bool on= true;
	
	// Use this for initialization
	public void Start ()
	{
		timerOn = timerOnMax;
		timerOff = timerOffMax;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (on==true)
		{
			if(timerOn > 0)
			{
				timerOn -= Time.deltaTime;
			}
			else
			{
				on = false;
				target.SetActive(false);
				// The timer is refilled as its phase ends, so the next on phase starts full.
				timerOn = timerOnMax;
			}
		}
		else
		{
			if(timerOff > 0)
			{
				timerOff -= Time.deltaTime;
			}
			else
			{
				on = true;
				target.SetActive(true);
				timerOff = timerOffMax;
			}
		}
	}
}
