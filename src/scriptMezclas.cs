/*
 * Mixing volume: trigger callbacks set one flag each for objects on layers 21, 22 and 23. Once all
 * three are inside, Update shows the child "Sphere", and if encendido is also set it shows
 * "Potaje" and schedules Crafteo. Crafteo spawns the result and schedules AnulaPlof. For example,
 * if the mix starts at time t, Crafteo runs at t+3 and Plof is hidden at t+6.
 */
using UnityEngine;

public class scriptMezclas : MonoBehaviour {

	private GameObject Potaje, Plof;

	[DontSaveMember]
	public bool encendido;
	[DontSaveMember]
	public bool sePuedeMezclar;
	[DontSaveMember]
	public GameObject CatalizadorBase, Catalizador1,Catalizador2,Catalizador3, Base1,Base2,Base3, Objeto1,Objeto2,Objeto3;
	[DontSaveMember]
	public bool catalizadorDentro, baseDentro, componenteDentro, pocionDentro;

	// Use this for initialization
	void Start () 
	{
		// Both children must exist under this transform, because Update and Crafteo use these
		// references without checks.
		Potaje = this.transform.FindChild ("Potaje").gameObject;
		Plof = this.transform.FindChild ("Plof").gameObject;
		Debug.Log (Potaje);
	}
	
	// Update is called once per frame
	void Update () {

		// Comprobar que todo está dentro
		if(catalizadorDentro && baseDentro && componenteDentro)
		{
			this.transform.FindChild ("Sphere").gameObject.SetActive(true);
			sePuedeMezclar = true;
			if(sePuedeMezclar&&encendido)
			{
				// Clearing the flags before Invoke stops the next frame from queueing another
				// Crafteo while encendido is still true.
				catalizadorDentro=false;
				baseDentro=false;		
				componenteDentro=false;	

				Potaje.SetActive (true);
				sePuedeMezclar=false;
				Invoke("Crafteo",3);
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// The three layer checks are independent, and the log runs for every entering collider
		// whatever its layer.
		if(col.gameObject.layer == 21)
		{
			catalizadorDentro= true;
		}
		Debug.Log(col.gameObject.name + " dentro");

		if(col.gameObject.layer == 22)
		{
			baseDentro= true;
		}
		Debug.Log(col.gameObject.name + " dentro");

		if(col.gameObject.layer == 23)
		{
			componenteDentro= true;
		}
		Debug.Log(col.gameObject.name + " dentro");
	}

	void OnTriggerStay(Collider col)
	{
		// While encendido stays true, including the 3 seconds before Crafteo, anything lingering
		// in the trigger is destroyed.
		if (encendido) 
		{
			Destroy (col.gameObject);
		}
	}

	void OnTriggerExit(Collider col)
	{
		// Mirrors OnTriggerEnter, clearing the flag for the leaving object's layer.
		if(col.gameObject.layer == 21)
		{
			catalizadorDentro= false;
		}
		if(col.gameObject.layer == 22)
		{
			baseDentro= false;
		}
		if(col.gameObject.layer == 23)
		{
			componenteDentro= false;
		}
	}

	void Crafteo()
	{
		// Clearing encendido ends the destruction in OnTriggerStay and blocks a new mix until it
		// is set again.
		encendido= false;
		Plof.SetActive(true);
		this.transform.FindChild ("Sphere").gameObject.SetActive(false);
		// Always spawns Catalizador1 at this fixed world position, whatever went into the mix.
		Instantiate (Catalizador1, new Vector3 (116.973f, 0.859f, 157.094f), Quaternion.identity);
		Potaje.SetActive (false);
		Invoke ("AnulaPlof", 3);
	}





	void AnulaPlof()
	{
		Plof.SetActive (false);
	}




}
