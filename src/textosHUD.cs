/*
 * Each physics step casts a 2-unit ray from the main camera through the mouse. It shows the label
 * matching the hit collider's tag and hides the other two.
 */
using UnityEngine;

public class textosHUD : MonoBehaviour {
	[DontSaveMember]
	public GameObject textoSemilla1, textoHacha, textoRegadera;
	[DontSaveMember]
	private RaycastHit hit;

	void FixedUpdate () 
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// On a miss no branch runs, so labels keep whatever state the last hit left.
			if (Physics.Raycast (ray, out hit, 2f))
			{
				// A collider has one tag, so at most one of the three labels ends up active.
				if (hit.collider.tag == "Semilla1")
				{
					textoSemilla1.SetActive (true);
				}
				else
				{
					textoSemilla1.SetActive (false);
				}
				if (hit.collider.tag == "HachaObj") 
				{
					textoHacha.SetActive (true);
				}
				else
				{
					textoHacha.SetActive (false);
				}
				if (hit.collider.tag == "RegaderaObj") 
				{
					textoRegadera.SetActive (true);
				}
				else
				{
					textoRegadera.SetActive (false);
				}
			}
	}
}
