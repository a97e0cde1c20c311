/*
 * Touching a collider tagged "Agua" adds 0.01 per stay callback. Reaching topeAgua (10, so 1000
 * callbacks) enables growth for duracionCrecimiento seconds. The script removes itself once growth
 * reports madura.
 */
using UnityEngine;

public class scriptRegando : MonoBehaviour {
	public TempCrecimiento ScriptDeCrecimiento;
	public int duracionCrecimiento;
	public float Agua;
	public float topeAgua= 10;

	void Awake()
	{
		// Growth starts disabled until the first full watering.
		ScriptDeCrecimiento.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Agua >= topeAgua) 
		{
			Regada ();
			Agua= 0;
		}
		if (GetComponent<TempCrecimiento>().madura == true) {
			Destroy (this);
		}
	}

	void OnTriggerStay(Collider col)
	{
		if(col.gameObject.tag == "Agua"){Agua += 0.01f;}
	}
		

		void TiempoCrecimiento()
	{
		ScriptDeCrecimiento.enabled = false;
	}

	void Regada()
	{
		ScriptDeCrecimiento.enabled = true;
		// Cancelling first makes a rewatering restart the full duration instead of keeping the old
		// deadline.
		CancelInvoke ("TiempoCrecimiento");
		Invoke ("TiempoCrecimiento", duracionCrecimiento);
	}
}
