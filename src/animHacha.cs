/*
 * Drives the axe swing animation and hit sound from Fire1, and sets
 * PersonajeInteractivo.llevaHerramienta true every frame, so pickup there stays blocked while this
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class animHacha : MonoBehaviour {

    public Animator hacha;
    public AudioSource sonido;

	// Use this for initialization
	void Start () {
        hacha = GetComponent<Animator>();

    }
	
	// Update is called once per frame
	void Update () {
        PersonajeInteractivo.llevaHerramienta = true;


       if (Input.GetButtonDown("Fire1")){
            
            // The sound needs the axe to be touching something; the swing animates either way.
            if (scriptHacha.estaEnArbol || llevarObjetos.colisionHacha)
            {
                sonido.Play();
            }
            
            hacha.SetBool("golpeando", true);
        }

        if (scriptHacha.estaEnArbol == false && llevarObjetos.colisionHacha == false){

            sonido.Stop();
        }

		if (Input.GetButtonUp ("Fire1")){
			hacha.SetBool ("golpeando", false);
			sonido.Stop();
		}
	}
}
