/*
 * Grows an object's scale uniformly from zero until x reaches a size chosen by its layer, then
 * marks it ripe, applies a per-layer effect and removes this component.
 */
using UnityEngine;

public class TempCrecimiento : MonoBehaviour {
	private float tiempo; //crecimiento de velocitata
	private float tamaño; //crecimiento de maduracio
	private float x;
	private float y;
	private float z;
	public bool madura;

	// Use this for initialization
	void Start () {
		tipo ();
	}
	
	// Update is called once per frame
	void Update () {
		if (x >= tamaño) {
			madura = true;
			Madura ();
		}
		if (madura == false) {
			x += tiempo * Time.deltaTime;
			y += tiempo * Time.deltaTime;
			z += tiempo * Time.deltaTime;
			transform.localScale = new Vector3(x, y, z);
		}
	}

	/// <summary>
	/// Layer 9 grows 0.03 per second to 1, about 33 s; layer 10 grows 0.01 per second to 0.5, 50 s;
	/// layer 11 takes 1 s. Other layers keep 0 and ripen on the first Update.
	/// </summary>
	void tipo () {
		if (gameObject.layer == 9) {
			tiempo = 0.03f;
			tamaño = 1;
		}

		if (gameObject.layer == 10) {
			tiempo = 0.01f;
			tamaño = 0.5f;
		}

		if (gameObject.layer == 11) {
			tiempo = 1f;
			tamaño = 1;
		}


	}

	void Madura(){
		if (gameObject.layer == 11) {
			gameObject.AddComponent<ObjetoInteractivo>(); //Crear componente
			gameObject.AddComponent<Rigidbody>();
		}

		if (gameObject.layer == 10) {
			Raiz.flor = true;
		}
		Destroy (this);
	}
}
