/*
 * Tracks tutorial goals on a tutorial level and reveals a hidden group once all are met. Start
 * reads the tutorial flag from the spawner linked through PlayerMove. Update then marks looking
 * and each of W, A, S and D, and combines them with the jumped and braked flags, which this class
 * never sets.
 */
using UnityEngine;

public class PlayerTutorial : MonoBehaviour
{
	GameObject spawner;

	bool tutorialLevel = false;
	bool usedW = false;
	bool usedA = false;
	bool usedS = false;
	bool usedD = false;
	bool looked = false;
	public bool jumped = false;
	public bool braked = false;
	Vector3 camStartRotation;
	GameObject textWasd;
	GameObject textLook;
	public GameObject textJump;
	public GameObject textBrake;
	Transform camTrans;
	GameObject groupActivate;
	
	// Use this for initialization
	public virtual void Start () {
		spawner = GetComponent<PlayerMove>().spawner;
		if(spawner.GetComponent<PlayerSpawner>().tutorialLevel==true){
			tutorialLevel = true;
			camTrans = GameObject.Find("Camera").transform;
						// GroupActivate must be found before it is deactivated, since
						// GameObject.Find does not return inactive objects.
						groupActivate = GameObject.Find("GroupActivate");
						groupActivate.SetActive(false);
						textWasd = GameObject.Find("TextWasd");
						textLook = GameObject.Find("TextLook");
						textJump = GameObject.Find("TextJump");
						textBrake = GameObject.Find("TextBrake");
						camStartRotation = camTrans.forward;
		}																
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(tutorialLevel==true){
						//Looking
			if(Vector3.Angle(camStartRotation,camTrans.forward) > 45){
				looked=true;
								textLook.SetActive(false);
			}
			//WASD
			if(Input.GetKey("w"))
				usedW=true;
			if(Input.GetKey("a"))
				usedA=true;
			if(Input.GetKey("s"))
				usedS=true;
			if(Input.GetKey("d"))
				usedD=true;
			if(usedW==true && usedA==true && usedS==true && usedD==true)
				textWasd.SetActive(false);
									
			//Activate group
			if(usedW==true && usedA==true && usedS==true && usedD==true && looked==true && jumped==true && braked==true)
				groupActivate.SetActive(true);
		}
	}
}
