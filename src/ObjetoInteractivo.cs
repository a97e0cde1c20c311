using UnityEngine;

/// <summary>
/// Marker component; PersonajeInteractivo only grabs colliders that carry it.
/// </summary>
public class ObjetoInteractivo : MonoBehaviour {

    private int numero;
    [DontSaveMember]
    public int valor;

	// Use this for initialization
	void Start () {
    
        numero = 5;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
