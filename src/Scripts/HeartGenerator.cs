/*
 * Rolls once, the first time the player comes within meetDistance, whether to love. If it does,
 * the heart shows whenever the player is that close and hides beyond twice that distance.
 */
using UnityEngine;

[System.Serializable]
public class HeartGenerator : MonoBehaviour
{
	public Transform player;
	public GameObject heart;
	float playerDistance = 100f;
	public float meetDistance = 5f;
	public int loveChance = 10;
	bool met;
	bool love;
	
	// Update is called once per frame
	public void Update ()
	{
		playerDistance = Vector3.Distance(player.position, transform.position);
		if(met==false)
		{
			if(playerDistance < meetDistance)
			{
				met = true;
				// Range(1,11) yields 1 to 10, so a loveChance of 3 succeeds three times in ten.
				int rand = Random.Range(1,11);
				if(rand <= loveChance)
				{
					love = true;
				}
			}
		}
		else
		{
			if(playerDistance < meetDistance)
			{
				if(love==true)
				{
					heart.SetActive(true);
				}
			}
			if(heart.activeSelf==true)
			{
				if(playerDistance > (meetDistance * 2))
				{
					heart.SetActive(false);
				}
			}
		}
	}
}
