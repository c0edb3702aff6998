/*
 * Enemy that idles until the living player comes within chaseRange, then chases for good, since
 * chasing is never cleared; it freezes as kinematic once the player has won or warped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class EnemyNano : MonoBehaviour
{
	public Rigidbody rb;
	private GameObject player;
	public float chaseRange = 50;
	public float chaseSpeed = 0.1f;
	private float attackRange = 12.5f;
	public float attackSpeed = 6;
	private bool chasing;
	// Start is called before the first frame update
	public virtual void Start()
	{
		player = GameObject.Find("Jessica");
	}

	public virtual void FixedUpdate()
	{
		if (player.GetComponent<PlayerMove>().alive == true)
		{
			if (chasing == true)
			{
				if (Vector3.Distance(transform.position, player.transform.position) < attackRange)
				{
					// Force scales with the offset, so the pull grows with distance: 10 units away
					// inside attackRange gives acceleration 60, while 30 units away at chaseSpeed
					// 0.1 gives 3.
					rb.AddForce((player.transform.position - transform.position) * attackSpeed, ForceMode.Acceleration);
				}
				else
				{
					rb.AddForce((player.transform.position - transform.position) * chaseSpeed, ForceMode.Acceleration);
				}
			}
			else
			{
				if (Vector3.Distance(transform.position, player.transform.position) < chaseRange)
				{
					chasing = true;
				}
			}
		}
		if (player.GetComponent<PlayerMove>().won == true || player.GetComponent<PlayerMove>().warp == true)
		{
			rb.isKinematic = true;
		}
	}



}
