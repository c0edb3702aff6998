/*
 * On player contact, re-shows the pickup for the color stored in the picker's y, records colorId
 * there, applies it through SetColor and hides itself; colors needs at least 11 entries.
 */
using UnityEngine;

public class WarpZoneColorPicker : MonoBehaviour
{
	GameObject player;
	GameObject colorPicker;
	public int colorId;
	public GameObject[] colors;

	// Use this for initialization
	public virtual void Start () {
		player = GameObject.Find("Jessica");
		colorPicker = GameObject.Find("ColorPicker");
	}
	
	public virtual void OnTriggerEnter(Collider collider){
		if(collider.gameObject.GetComponent("PlayerMove")){
			for(int i=0;i<=10;++i){
				if(colorPicker.transform.position.y==i){
					colors[i].SetActive(true);
				}
			}
			colorPicker.transform.position = new Vector3(colorPicker.transform.position.x, colorId, colorPicker.transform.position.z);
			player.GetComponent<PlayerMove>().SetColor(colorId);			
			gameObject.SetActive(false);
		}
	}
}
