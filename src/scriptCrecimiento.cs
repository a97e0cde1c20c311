/*
 * Grows a plant's scale equally on all axes while it holds water, at a speed and up to a cap set
 * by layer in Tipo. Staying in an Agua trigger adds 2 water per second while the store is below
 * 90, and growing uses 0.5 per second.
 */
using UnityEngine;

public class scriptCrecimiento : MonoBehaviour
{
    float velocidad;
    float tamañoMax;
    float x;
    float y;
    float z;

    bool contieneAgua;
    public float reservaAgua;

    // Use this for initialization
    void Start () {

        gameObject.tag = "Flor";
        x = transform.localScale.x;
        y = transform.localScale.y;
        z = transform.localScale.z;
        Tipo();
		
	}
	
	// Update is called once per frame
	void Update () {

        ComprovandoAgua();
        Crecimiento();

	}

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Agua" && reservaAgua < 90f)
        {
            reservaAgua += Time.deltaTime * 2;
        }
    }

    void ComprovandoAgua()
    {
        if (reservaAgua > 0f)
        {
            contieneAgua = true;
        }

        else
        {
            contieneAgua = false;
        }
    }

    void Crecimiento()
    {
        // The cap is tested before each step, so scale can pass tamañoMax by one frame's growth.
        // Example: on layer 10, growing from 0.3 at 0.01 per second reaches 0.5 in 20 seconds and
        // uses 10 water.
        if ( tamañoMax >= x && contieneAgua == true )
        {
            x += velocidad * Time.deltaTime;
            y += velocidad * Time.deltaTime;
            z += velocidad * Time.deltaTime;

            transform.localScale = new Vector3(x, y, z);

            reservaAgua -= Time.deltaTime/2;
        }
    }


    void Tipo()
    {
        if(gameObject.layer == 9)
        {
            velocidad = 0.005f;
            tamañoMax = 1;
        }
        if(gameObject.layer == 10)
        {
            velocidad = 0.01f;
            tamañoMax = 0.5f;
        }
        if(gameObject.layer == 11)
        {
            velocidad = 1;
            tamañoMax = 1;
        }
    }
}
