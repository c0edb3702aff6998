/*
 * Shuttles a rigidbody between node1 and node2 by accelerating it toward the current node. The
 * direction flips once the body is within 10 units of that node.
 */
using UnityEngine;

[System.Serializable]
public class Ruby : MonoBehaviour
{
	public Rigidbody rb;
	public Transform node1;
	public Transform node2;
	public bool direction = true;
	
	public void FixedUpdate ()
	{
		if(direction==true)
		{
			if(Vector3.Distance(transform.position,node1.position) > 10)
			{
				// The pull weakens near the node being left. It is 0.5 of the offset to node1
				// beyond 25 units from node2, 0.25 between 10 and 25, and 0.05 within 10. For
				// example, node1 being 40 units away at 0.5 gives an acceleration of 20.
				if(Vector3.Distance(transform.position,node2.position) > 25)
				{
					rb.AddForce((node1.transform.position - transform.position)*0.5f, ForceMode.Acceleration);
				}
				else
				{
					if(Vector3.Distance(transform.position,node2.position) > 10)
					{
						rb.AddForce((node1.transform.position - transform.position)*0.25f, ForceMode.Acceleration);
					}
					else
					{
						rb.AddForce((node1.transform.position - transform.position)*0.05f, ForceMode.Acceleration);
					}
				}
			}
			else
			{
				direction = false;
			}
		}
		else
		{
			// This mirrors the branch above with the nodes swapped.
			if(Vector3.Distance(transform.position,node2.position) > 10)
			{
				if(Vector3.Distance(transform.position,node1.position) > 25)
				{
					rb.AddForce((node2.transform.position - transform.position)*0.5f, ForceMode.Acceleration);
				}
				else
				{
					if(Vector3.Distance(transform.position,node1.position) > 10)
					{
						rb.AddForce((node2.transform.position - transform.position)*0.25f, ForceMode.Acceleration);
					}
					else
					{
						rb.AddForce((node2.transform.position - transform.position)*0.05f, ForceMode.Acceleration);
					}
				}
			}
			else
			{
				direction = true;
			}
		}
	}
}
