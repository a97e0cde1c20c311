/*
 * Lets the player pick up, hold and throw one tool at a time, and start harvesting, all by
 * raycasting 2 units from the main camera through the mouse. A pickup shows the held model,
 * destroys the pickup in the world and sets llevaAlgo, which blocks any other pickup until
 * releasing Fire2 throws the tool and clears it. Every E action also needs scriptHambre.hambre
 * below 99.
 */
using UnityEngine;

public class llevarObjetos : MonoBehaviour
{
    public bool llevaAlgo;
    public bool llevaHacha;
    public bool llevaRegadera;
    /// <summary>
    /// One hit shared by all three raycasts in Update, so it only ever holds the latest result.
    /// </summary>
    [DontSaveMember]
    private RaycastHit hit;

    [DontSaveMember]
    public GameObject hacha;
    [DontSaveMember]
    public GameObject regadera;

    [DontSaveMember]
    public GameObject hachaLanzar;
    [DontSaveMember]
    public GameObject regaderaLanzar;

    [DontSaveMember]
    public static bool colisionHacha;
  // Use this for initialization
  void Start () {
        // Shows the held models again for llevaHacha and llevaRegadera, which, unlike the object
        // fields, carry no DontSaveMember.
        HerramientasCheck();
        


	}
	
	// Update is called once per frame
	void Update () {

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 2.0F))
        {
            if (hit.transform.tag == "HachaObj")
            {
                if (Input.GetKeyDown("e") && scriptHambre.hambre < 99 && llevaAlgo == false)
                {
                    llevaHacha = true;
                    hacha.SetActive(true);
                    Destroy(hit.transform.gameObject);
                    llevaAlgo = true;
                }
            }

        }

        Ray ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
        // The rays are identical within a frame, so one pointed object is tested in turn against
        // the axe tag, the can tag and layer 15.
        if (Physics.Raycast(ray1, out hit, 2.0F))
        {
           
            if (hit.transform.tag == "RegaderaObj")
            {
                if (Input.GetKeyDown("e") && scriptHambre.hambre < 99 && llevaAlgo == false)
                {
                    llevaRegadera = true;
                    regadera.SetActive(true);
                    Destroy(hit.transform.gameObject);
                    llevaAlgo = true;
                }
            }

        }

        if(hacha.activeSelf == true)
        {
            if (Input.GetButtonUp("Fire2"))
            {
                PersonajeInteractivo.llevaHerramienta = false;
                Debug.Log(PersonajeInteractivo.llevaHerramienta);
                llevaHacha = false;
                // The thrown copy appears 2 units ahead, facing this object's way. Hiding the held
                // model afterwards is what stops this block firing again.
                Instantiate(hachaLanzar, transform.position + transform.forward * 2, transform.rotation);
                hacha.SetActive(false);
                llevaAlgo = false;
            }
        }

        if(regadera.activeSelf == true)
        {
            if (Input.GetButtonUp("Fire2"))
            {
                PersonajeInteractivo.llevaHerramienta = false;
                Debug.Log(PersonajeInteractivo.llevaHerramienta);
                llevaRegadera = false;
                Instantiate(regaderaLanzar, transform.position + transform.forward * 2, transform.rotation);
                regadera.SetActive(false);
                llevaAlgo = false;
            }
        }

        Ray ray2 = Camera.main.ScreenPointToRay(Input.mousePosition);
        if(Physics.Raycast(ray2, out hit, 2.0F))
        {
            // Harvest skips the llevaAlgo test, so it works with or without a tool. Every layer 15
            // object pointed at must have a scriptRecolectar.
            if(hit.transform.gameObject.layer == 15)
            {
                if (Input.GetKeyDown("e") && scriptHambre.hambre < 99)
                {
                    hit.transform.gameObject.GetComponent<scriptRecolectar>().Cosechar = true;
                }
            }
        }



    }

    void HerramientasCheck()
    {
        if( llevaHacha == true)
        {
            hacha.SetActive(true);
        }

        if (llevaRegadera == true)
        {
            regadera.SetActive(true);
        }
    }
}
