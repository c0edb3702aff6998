/*
 * Drives a large beam. Each frame the base grows to full width and the glow line matches it. A
 * forward raycast then sizes the beam, kills a living player, explodes barrels and spawns at most
 * one explosion per activation.
 */
using UnityEngine;

[System.Serializable]
public class LaserBig : MonoBehaviour
{
	public GameObject player;
	public GameObject explosion;
	bool exploded;
	public LineRenderer glowLine;
	public Transform laserBase;
	
	/// <summary>
	/// Clears the explosion flag and shrinks the base, so each activation grows the beam afresh.
	/// </summary>
	public void OnEnable()
	{
		exploded = false;
		Vector3 baseScale = laserBase.localScale;
		baseScale.x = 0.1815285f;
		baseScale.y = 0.1815285f;
		laserBase.localScale = baseScale;
	}
	public void OnDisable()
	{
		Vector3 baseScale = laserBase.localScale;
		baseScale.x = 0.1815285f;
		baseScale.y = 0.1815285f;
		laserBase.localScale = baseScale;
		glowLine.SetWidth((laserBase.localScale.y * 2),(laserBase.localScale.y * 2));
	}
	
	// Update is called once per frame
	public void Update ()
	{
		Vector3 baseScale = laserBase.localScale;
		// Both axes grow by 10 per second until y reaches 4.53821. A frame that overshoots is
		// snapped back to the cap on the next frame.
		if(laserBase.localScale.y < 4.53821f)
		{
			baseScale.x += 10 * Time.deltaTime;
			baseScale.y += 10 * Time.deltaTime;
		}
		else
		{
			baseScale.x = 4.53821f;
			baseScale.y = 4.53821f;
		}
		laserBase.localScale = baseScale;
		glowLine.SetWidth((laserBase.localScale.y * 2),(laserBase.localScale.y * 2));
		
		Ray ray = new Ray(transform.position, transform.forward);
		RaycastHit hit = new RaycastHit();
		Vector3 beamScale = transform.localScale;
		if(Physics.Raycast(ray, out hit))
		{
			// The beam length is the hit distance times 5, plus 250. A wall 20 units away gives z
			// 350, and the glow line end below divides that back to 70.
			beamScale.z = 5 * Vector3.Distance(transform.position,hit.point) + 250;
			transform.localScale = beamScale;
			if(hit.transform == player.transform && player.GetComponent<PlayerMove>().alive==true)
			{
				player.GetComponent<PlayerMove>().Die();
			}
			if(hit.transform.GetComponent<Barrel>())
			{
				hit.transform.GetComponent<Barrel>().Explode();
			}
			if(exploded==false)
			{
				exploded = true;
				Instantiate(explosion, hit.point, Quaternion.identity);
			}
		}
		else
		{
			beamScale.z = 10000;
			transform.localScale = beamScale;
		}
		
		glowLine.SetPosition(1, new Vector3(0,0,(transform.localScale.z/5)));
	}
}
