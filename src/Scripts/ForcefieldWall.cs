/*
 * Breaks a wall into fragments. Shatter switches on thirty separately assigned piece objects and
 * then hides the wall object itself, so one call swaps the intact wall for its pieces.
 */
using UnityEngine;

[System.Serializable]
public class ForcefieldWall : MonoBehaviour
{
	/// <summary>
	/// Every one of the thirty slots needs an assigned object, because Shatter calls SetActive on
	/// each of them in turn, and an empty slot throws before the wall is hidden.
	/// </summary>
	public GameObject piece1;
	public GameObject piece2;
	public GameObject piece3;
	public GameObject piece4;
	public GameObject piece5;
	public GameObject piece6;
	public GameObject piece7;
	public GameObject piece8;
	public GameObject piece9;
	public GameObject piece10;
	public GameObject piece11;
	public GameObject piece12;
	public GameObject piece13;
	public GameObject piece14;
	public GameObject piece15;
	public GameObject piece16;
	public GameObject piece17;
	public GameObject piece18;
	public GameObject piece19;
	public GameObject piece20;
	public GameObject piece21;
	public GameObject piece22;
	public GameObject piece23;
	public GameObject piece24;
	public GameObject piece25;
	public GameObject piece26;
	public GameObject piece27;
	public GameObject piece28;
	public GameObject piece29;
	public GameObject piece30;
	
	public void Shatter ()
	{
		piece1.SetActive(true);
		piece2.SetActive(true);
		piece3.SetActive(true);
		piece4.SetActive(true);
		piece5.SetActive(true);
		piece6.SetActive(true);
		piece7.SetActive(true);
		piece8.SetActive(true);
		piece9.SetActive(true);
		piece10.SetActive(true);
		piece11.SetActive(true);
		piece12.SetActive(true);
		piece13.SetActive(true);
		piece14.SetActive(true);
		piece15.SetActive(true);
		piece16.SetActive(true);
		piece17.SetActive(true);
		piece18.SetActive(true);
		piece19.SetActive(true);
		piece20.SetActive(true);
		piece21.SetActive(true);
		piece22.SetActive(true);
		piece23.SetActive(true);
		piece24.SetActive(true);
		piece25.SetActive(true);
		piece26.SetActive(true);
		piece27.SetActive(true);
		piece28.SetActive(true);
		piece29.SetActive(true);
		piece30.SetActive(true);
		// This runs last, after every piece is active, so the wall vanishes in the same frame its
		// fragments appear.
		this.gameObject.SetActive(false);
	}
}
