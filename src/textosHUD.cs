using UnityEngine;

public class textosHUD : MonoBehaviour {
	[DontSaveMember]
	public GameObject textoSemilla1, textoHacha, textoRegadera;
	[DontSaveMember]
	private RaycastHit hit;

	void FixedUpdate () 
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// Only looks 2 units along the mouse ray. With no hit, the hints keep their last
			// state.
			if (Physics.Raycast (ray, out hit, 2f))
			{
				if (hit.collider.tag == "Semilla1")
				{
					// The seed hint is switched on here but never switched off by this script.
					textoSemilla1.SetActive (true);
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
