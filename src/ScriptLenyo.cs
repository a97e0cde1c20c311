using UnityEngine;

/// <summary>
/// Firewood that counts itself into the fireplace and burns down to coal while touching a lit
/// fireplace.
/// </summary>
public class ScriptLenyo : MonoBehaviour 
{

    [DontSaveMember]
    public GameObject Carbon;//carbon que instanciares si llega a 0
    [DontSaveMember]
    bool quemandoLenya;//para calcular cuando tiene que decrementar la vida.
    [DontSaveMember]
    float vidaLenyo = 60f; //1m. Decrementara cuando la chimenea este encendida

	void Update ()
    {
        if (quemandoLenya == true)
        {
            Quemando();
        }
	}

    void OnTriggerEnter(Collider col)
    {
        //QUE AUGMENTE EN 1 EL 'tieneLenya' de la chimenea

        if (col.gameObject.tag == "Chimenea")
        {


            // tieneLenya counts logs currently inside the fireplace trigger; entry adds one and
            // exit removes one.
            col.GetComponent<scriptChimenea>().tieneLenya = col.GetComponent<scriptChimenea>().tieneLenya + 1;

        }
    }


    void OnTriggerStay(Collider col) //si sta tocano la chimenea
    {
        //SI ESTA ENCEND'DA, QUE DECREMENTE PORQUE SE QUEMA
        if (col.gameObject.tag == "Chimenea")
        {
            if (col.GetComponent<scriptChimenea>().Encendida == true)
            {
                quemandoLenya = true;
            }
            else if(col.GetComponent<scriptChimenea>().Encendida == false)
            {
                quemandoLenya = false;
            }
        }

    }

    void OnTriggerExit(Collider col)
    {
        //QUE DECREMENTE DE 1 EL 'tieneLenya' de la chimenea
        //POR TANTO SI '0' QUE SE APAGUE CHIMENEA

        if (col.gameObject.tag == "Chimenea")
        {
            // Removing the last log puts the fire out; lighting also requires tieneLenya above 0.
            col.GetComponent<scriptChimenea>().tieneLenya = col.GetComponent<scriptChimenea>().tieneLenya - 1;
            quemandoLenya = false;

            if ( col.GetComponent<scriptChimenea>().tieneLenya == 0)
            {   
                col.GetComponent<scriptChimenea>().Encendida = false;
            }
        }
    }

    //FUNCIONES DE TIEMPO

    void Quemando ()
    {
        vidaLenyo -= Time.deltaTime;
        Debug.Log("quemando " + vidaLenyo);
        if (vidaLenyo <= 0)
        {
            AlCaliu();
        }
    }

    //SI SE QUEMA DESTRUIR WOOD E INSTANCIAR CARBÓN
    void AlCaliu ()
    {

        Instantiate(Carbon, transform.position, Quaternion.identity);
        // Decrements the fireplace found by tag, which assumes a single Chimenea; destroying the
        // log afterwards may also fire OnTriggerExit.
        GameObject.FindGameObjectWithTag("Chimenea").GetComponent<scriptChimenea>().tieneLenya--;
        Destroy(this.gameObject);
    }
}
