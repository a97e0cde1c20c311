using UnityEngine;

/// <summary>
/// Holds only a field; the water bar is driven from interaccion.
/// </summary>
public class barraAgua : MonoBehaviour {

    GameObject barra;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
