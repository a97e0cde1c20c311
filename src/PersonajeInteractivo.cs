using UnityEngine;

/// <summary>
/// Lets the player hold Fire1 to grab an object at screen centre, carry it in front of the camera
/// and eat fruit with E.
/// </summary>
public class PersonajeInteractivo : MonoBehaviour {

    [DontSaveMember]
    public GameObject mainCamera;
    private bool cogible;
    private GameObject objetoCogido;
    public float distancia;
    public float suavidad;

	public static bool llevaHerramienta;

	// Use this for initialization
	void Start () {}
    
    // Update is called once per frame
    void Update () {

        if (cogible && objetoCogido != null)
        {
            carry(objetoCogido);
            checkDrop();
        }
        else
        {
            pickup();
        }

    }

    void rotateObject()
    { 
        objetoCogido.transform.Rotate(5, 10, 15);
    }

    void carry(GameObject o)
    {
        //The object follows the position of the MainCamera
        o.transform.position = Vector3.Lerp(o.transform.position, mainCamera.transform.position + mainCamera.transform.forward * distancia, Time.deltaTime * suavidad);
        o.transform.rotation = Quaternion.identity;
    }

    void pickup()
    {
		if(!llevaHerramienta){
			if (Input.GetButton("Fire1")){
				int x = Screen.width / 2;
				int y = Screen.height / 2;

				Ray ray = mainCamera.GetComponent<Camera>().ScreenPointToRay(new Vector3(x, y));
				RaycastHit hit;

				if (Physics.Raycast(ray, out hit, 3f))
				{

                    //SOY COGIBLE
                    //si tengo hambre tengo que poder coger la fruta

                    ObjetoInteractivo p = hit.collider.GetComponent<ObjetoInteractivo>();

                    // && binds tighter than ||, so anything interactive is grabbable while hunger
                    // is below 100, and fruit is grabbable at any hunger.
                    if (p != null && scriptHambre.hambre < 100 || p != null && p.tag == "Fruto")
                    {
                        cogible = true;
                        objetoCogido = p.gameObject;
                        // The grabbed object needs a Rigidbody here; gravity is turned off so it
                        // does not fall while carried.
                        p.gameObject.GetComponent<Rigidbody>().useGravity = false;
                    }
                    
               }
            }
			
		}
    }

    void checkDrop()
    {
        //EN LUGAR DE SOLTAR EL OBJETO, SE DESTRUYE
        if (objetoCogido.tag == "Fruto" && Input.GetKeyDown("e"))
        {
            cogible = false;
            objetoCogido.gameObject.GetComponent<Rigidbody>().useGravity = true;

            scriptHambre.comer = true;
            Debug.Log(scriptHambre.comer);
            Destroy(objetoCogido);
            objetoCogido = null;
        }


        // After eating nothing is held, so releasing Fire1 in the same frame drops nothing.
        else if (Input.GetButtonUp("Fire1"))
        {
            dropObject();
        }

    }

    void dropObject()
    {
        cogible = false;
        objetoCogido.gameObject.GetComponent<Rigidbody>().useGravity = true;
        objetoCogido = null;
    }

   

}
