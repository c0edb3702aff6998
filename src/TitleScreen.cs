/*
 * Loads the main menu scene after two seconds or at any key press.
 */
using UnityEngine;

public class TitleScreen : MonoBehaviour
{
	float timer = 2.0f;

	// Update is called once per frame
	public virtual void Update () {
		if(timer>0)
			timer = timer - Time.deltaTime;
		else
			ToMenu();
		
		if(Input.anyKey)
			ToMenu();
	}
	
	public virtual void ToMenu()
	{
		Application.LoadLevel("main menu");
	}
}
