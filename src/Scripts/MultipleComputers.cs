/*
 * Each frame checks the four hack counter objects and deactivates targetDeactivate once every one
 * of them is inactive.
 */
using UnityEngine;

[System.Serializable]
public class MultipleComputers : MonoBehaviour
{
	public GameObject hackCounter1;
	public GameObject hackCounter2;
	public GameObject hackCounter3;
	public GameObject hackCounter4;
	bool hacked1;
	bool hacked2;
	bool hacked3;
	bool hacked4;
	public GameObject targetDeactivate;
	
	// Update is called once per frame
	public void Update ()
	{
		if(hackCounter1.activeSelf==false && hackCounter2.activeSelf==false && hackCounter3.activeSelf==false && hackCounter4.activeSelf==false)
		{
			targetDeactivate.SetActive(false);
		}
	}
}
