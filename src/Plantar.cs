using UnityEngine;

public class Plantar : MonoBehaviour {
	[DontSaveMember]
	public GameObject Planta;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// A seed that lands on ground tagged Jardin is replaced by its plant at height 0.2.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Jardin")
		{
			Instantiate (Planta, new Vector3(transform.position.x, 0.2F, transform.position.z), Quaternion.identity);
			Destroy (gameObject);
		}
	}
}
