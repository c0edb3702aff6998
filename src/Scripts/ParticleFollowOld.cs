using UnityEngine;

[System.Serializable]
public class ParticleFollowOld : MonoBehaviour
{
	public Transform trans;
	public Transform jessica;
	
	// Update is called once per frame
	public void Update ()
	{
		// Follows jessica horizontally only; trans keeps its own height.
		trans.position = new Vector3(jessica.position.x, trans.position.y, jessica.position.z);
	}
}
