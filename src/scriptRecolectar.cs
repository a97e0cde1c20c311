/*
 * Harvestable plant: Start sets vidaCosecha from the object's layer. When Cosechar becomes true,
 * Update clears the parent spawner's flag, drops objetoCosecha one unit above and destroys the
 * plant.
 */
using UnityEngine;

public class scriptRecolectar : MonoBehaviour {
	[DontSaveMember]
	public float vidaCosecha;
	[DontSaveMember]
	public GameObject objetoCosecha;
	[DontSaveMember]
	public bool Cosechar;

	// Use this for initialization
	void Start () 
	{
		tipo ();
	}
	
	void Update()
	{
		if (Cosechar) 
		{
			// Needs a RespawnSilvestre on this object or an ancestor.
			GetComponentInParent<RespawnSilvestre>().hayPlanta= false;
			Debug.Log ("COSECHADA!!!");
			Instantiate (objetoCosecha, new Vector3 (this.transform.position.x, this.transform.position.y + 1f, this.transform.position.z), Quaternion.identity);
			Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// Layers 9, 10, 11 and 15 give 5, 10, 1000 and 1. Any other layer keeps the inspector value.
	/// </summary>
	void tipo()
	{
		
		if (this.gameObject.layer == 9)
		{
			vidaCosecha = 5; 
		}
		if (this.gameObject.layer == 10)
		{
			vidaCosecha = 10;
		}
		if (this.gameObject.layer == 11)
		{
			vidaCosecha = 1000;
		}
		if (this.gameObject.layer == 15)
		{
			vidaCosecha = 1;
		}
	}

	void OnCollisionStay(Collision col)
	{
		
		if (col.gameObject.tag == "Jardin") 
		{
			Debug.Log ("colision jardin");
			// Removes only this script, so the object stays but can no longer be harvested.
			Destroy (this);
		}
	}

}
