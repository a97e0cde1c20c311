using UnityEngine;

public class scriptRegadera : MonoBehaviour {

	[DontSaveMember]
	public GameObject Agua;

	// Use this for initialization
	void Start () 
	{
	}
		
	// Update is called once per frame
	void Update ()
	{
		PersonajeInteractivo.llevaHerramienta = true;
		// The water shows only while Fire1 is held.
		if(Input.GetButtonDown ("Fire1"))
		{
			Agua.SetActive(true);
		}
		if(Input.GetButtonUp ("Fire1"))
		{
			Agua.SetActive(false);
		}
	}
}
