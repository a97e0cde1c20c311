/*
 * Turns a potion plus a seed, or two seeds, dropped into the trigger into a new seed while the
 * fire is lit. OnTriggerEnter and OnTriggerExit keep one flag per ingredient tag. Update runs
 * seven recipe blocks in a fixed order, clears the flags a recipe uses, shows a brewing effect and
 * schedules a Craft method for 3 seconds later. That method clears Encendido, spawns the seed and
 * a puff, and AnulaPlof hides the puffs 3 seconds after that. Pocion1 gives a plain seed and
 * Pocion2 a fire seed taken from SemillasFuego. Encendido and SePuedeMezclar are static, so all
 * cauldrons share them.
 */
using System.Collections.Generic;
using UnityEngine;

public class scriptCaldera : MonoBehaviour {

    /// <summary>
    /// Brewing effect for Pocion1 recipes, hidden again by the Craft method; plof is the puff shown
    /// when the seed appears.
    /// </summary>
    [DontSaveMember]
    public GameObject potage;
    [DontSaveMember]
    public GameObject plof;
    [DontSaveMember]
    private GameObject potajeFuego;
    [DontSaveMember]
    private GameObject plofFuego;

    /// <summary>
    /// This class only ever clears it, in each Craft method. Since it is static, one finished brew
    /// puts out every cauldron.
    /// </summary>
    [DontSaveMember]
    public static bool Encendido;


    /// <summary>
    /// Because it is static, a pending recipe in any cauldron also stops the other cauldrons'
    /// OnTriggerStay from dropping their flags.
    /// </summary>
    [DontSaveMember]
    public static bool SePuedeMezclar;
    [DontSaveMember]
    private bool evolucionFuego;

    [DontSaveMember]
    public GameObject Semilla1;
    [DontSaveMember]
    public GameObject Semilla2;
    [DontSaveMember]
    public GameObject Semilla3;
    [DontSaveMember]
    public GameObject Semilla4;
    [DontSaveMember]
    public GameObject Semilla5;
    [DontSaveMember]
    public GameObject SemillaDL;
    [DontSaveMember]
    public GameObject Semilla6;
    [DontSaveMember]
    public GameObject SemillaDR;
    [DontSaveMember]
    public GameObject Semilla7;
    [DontSaveMember]
    public GameObject SemillaDF;
    /// <summary>
    /// CraftSemillaFuego spawns the value held here when it runs, not when its brew started, since
    /// every fire brew shares this one field.
    /// </summary>
    [DontSaveMember]
    public GameObject SemillaFire;

    [DontSaveMember]
    public GameObject fireD;
    [DontSaveMember]
    public GameObject fireR;
    [DontSaveMember]
    public GameObject fireL;
    [DontSaveMember]
    public GameObject fireF;
    [DontSaveMember]
    public GameObject fireDL;
    [DontSaveMember]
    public GameObject fireDR;
    [DontSaveMember]
    public GameObject fireDF;

    /// <summary>
    /// Filled in Start in the order D, R, L, F, DL, DR, DF. The recipe blocks index it 0 to 6 in
    /// that same order, so reordering the Adds changes which fire seed each recipe gives.
    /// </summary>
    [DontSaveMember]
    private List<GameObject> SemillasFuego = new List<GameObject>();

    /// <summary>
    /// One flag per ingredient tag. Each is set when an item enters and cleared when it leaves or a
    /// recipe uses it.
    /// </summary>
    [DontSaveMember]
    public bool SemillaD_Dentro;
    [DontSaveMember]
    public bool SemillaR_Dentro;
    [DontSaveMember]
    public bool SemillaL_Dentro;
    [DontSaveMember]
    public bool SemillaF_Dentro;
    [DontSaveMember]
    public bool SemillaDL_Dentro;
    [DontSaveMember]
    public bool SemillaDR_Dentro;
    [DontSaveMember]
    public bool SemillaDF_Dentro;
    [DontSaveMember]
    public bool Semilla1_Dentro;
    [DontSaveMember]
    public bool Semilla2_Dentro;
    [DontSaveMember]
    public bool Semilla3_Dentro;
    [DontSaveMember]
    public bool Semilla4_Dentro;
    [DontSaveMember]
    public bool Semilla5_Dentro;
    [DontSaveMember]
    public bool Semilla6_Dentro;
    [DontSaveMember]
    public bool Semilla7_Dentro;
    [DontSaveMember]
    public bool PocionDentro;
    [DontSaveMember]
    public bool Pocion2Dentro;
    [DontSaveMember]
    public bool HuevoDentro;


    // Use this for initialization
    void Start()
    {
        // Both effects must be children with exactly these names, or the .gameObject access
        // throws.
        potajeFuego = transform.FindChild("PotajeFuego").gameObject;
        plofFuego = transform.FindChild("PlofFuego").gameObject;

        SemillasFuego.Add(fireD);
        SemillasFuego.Add(fireR);
        SemillasFuego.Add(fireL);
        SemillasFuego.Add(fireF);
        SemillasFuego.Add(fireDL);
        SemillasFuego.Add(fireDR);
        SemillasFuego.Add(fireDF);

    }

    // Update is called once per frame
    void Update()
    {
        // && binds tighter than ||, so this reads (Pocion1 and D) or (Pocion2 and D). The block
        // always marks SePuedeMezclar but only brews if Encendido is set too. The two potion
        // branches are separate ifs, so with both potions inside, one D seed gives both a fire
        // seed and a plain seed.
        if (PocionDentro == true && SemillaD_Dentro == true || Pocion2Dentro == true && SemillaD_Dentro == true)
        {
            SePuedeMezclar = true;

            if (SePuedeMezclar == true && Encendido == true)
            {

                // Clearing flags here stops later blocks in the same frame from reusing them.
                // Example: Pocion1, D and L are inside and the fire is lit. This block takes
                // Pocion1 and D and schedules CraftSemillas1, so the DL block finds no potion and
                // no D, and L stays inside.
                SemillaD_Dentro = false;
                SePuedeMezclar = false;

                if (Pocion2Dentro == true)
                {
                    potajeFuego.SetActive(true);
                    Pocion2Dentro = false;
                    // Index 0 is fireD, the fire seed for the D recipe.
                    SemillaFire = SemillasFuego[0];
                    Debug.Log(SemillaFire);
                    // Invoke finds the method by its name string, so renaming a Craft method
                    // breaks its recipe with no compile error.
                    Invoke("CraftSemillaFuego", 3);
                }

                if (PocionDentro == true)
                {
                    potage.SetActive(true);
                    PocionDentro = false;
                    Invoke("CraftSemillas1", 3);
                }
            }

        }
        // Same as the D block, for R. With D, R and one potion, the D block runs first and takes
        // the potion.
        if (PocionDentro == true && SemillaR_Dentro == true || Pocion2Dentro == true && SemillaR_Dentro == true)
        {
            SePuedeMezclar = true;

            if (SePuedeMezclar == true && Encendido == true)
            {
                SemillaR_Dentro = false;
                SePuedeMezclar = false;

                if (Pocion2Dentro == true)
                {
                    potajeFuego.SetActive(true);
                    Pocion2Dentro = false;
                    SemillaFire = SemillasFuego[1];
                    Debug.Log(SemillaFire);
                    Invoke("CraftSemillaFuego", 3);
                }

                if (PocionDentro == true)
                {
                    potage.SetActive(true);
                    PocionDentro = false;
                    Invoke("CraftSemillas2", 3);
                }
            }
        }
        // Same pattern for L, giving Semilla3 or fireL.
        if (PocionDentro == true && SemillaL_Dentro == true || Pocion2Dentro == true && SemillaL_Dentro == true)
        {
            SePuedeMezclar = true;

            if (SePuedeMezclar == true && Encendido == true)
            {
                SemillaL_Dentro = false;
                SePuedeMezclar = false;

                if (Pocion2Dentro == true)
                {
                    potajeFuego.SetActive(true);
                    Pocion2Dentro = false;
                    SemillaFire = SemillasFuego[2];
                    Debug.Log(SemillaFire);
                    Invoke("CraftSemillaFuego", 3);
                }

                if (PocionDentro == true)
                {
                    potage.SetActive(true);
                    PocionDentro = false;
                    Invoke("CraftSemillas3", 3);
                }
            }
        }
        // Same pattern for F, giving Semilla4 or fireF.
        if (PocionDentro == true && SemillaF_Dentro == true || Pocion2Dentro == true && SemillaF_Dentro == true)
        {
            SePuedeMezclar = true;

            if (SePuedeMezclar == true && Encendido == true)
            {
                SemillaF_Dentro = false;
                SePuedeMezclar = false;

                if (Pocion2Dentro == true)
                {
                    potajeFuego.SetActive(true);
                    Pocion2Dentro = false;
                    SemillaFire = SemillasFuego[3];
                    Debug.Log(SemillaFire);
                    Invoke("CraftSemillaFuego", 3);
                }

                if (PocionDentro == true)
                {
                    potage.SetActive(true);
                    PocionDentro = false;
                    Invoke("CraftSemillas4", 3);
                }
            }
        }
        // Besides a potion with the DL seed, this block also accepts D and L with no potion. It
        // clears DL and D on entry. A potion branch then gives Semilla5 or fireDL, while the L
        // branch clears L and schedules the DL seed.
        if (PocionDentro == true && SemillaDL_Dentro == true || Pocion2Dentro == true && SemillaDL_Dentro == true || SemillaD_Dentro == true && SemillaL_Dentro == true)
        {
            SePuedeMezclar = true;

            if (SePuedeMezclar == true && Encendido == true)
            {
                SemillaDL_Dentro = false;
                SemillaD_Dentro = false;
                SePuedeMezclar = false;

                if (Pocion2Dentro == true)
                {
                    potajeFuego.SetActive(true);
                    Pocion2Dentro = false;
                    SemillaFire = SemillasFuego[4];
                    Debug.Log(SemillaFire);
                    Invoke("CraftSemillaFuego", 3);
                }

                if (PocionDentro == true)
                {
                    potage.SetActive(true);
                    PocionDentro = false;
                    Invoke("CraftSemillas5", 3);
                }

                if (SemillaL_Dentro == true)
                {
                    potage.SetActive(true);
                    SemillaL_Dentro = false;
                    Invoke("CraftSemillasDL", 3);
                }
            }
        }
        // Same shape as the DL block for the DR seed, or for D with R: Semilla6 or fireDR with a
        // potion, the DR seed without one.
        if (PocionDentro == true && SemillaDR_Dentro == true || Pocion2Dentro == true && SemillaDR_Dentro == true || SemillaD_Dentro == true && SemillaR_Dentro == true)
        {
            SePuedeMezclar = true;

            if (SePuedeMezclar == true && Encendido == true)
            {
                SemillaDR_Dentro = false;
                SemillaD_Dentro = false;
                SePuedeMezclar = false;

                if (Pocion2Dentro == true)
                {
                    potajeFuego.SetActive(true);
                    Pocion2Dentro = false;
                    SemillaFire = SemillasFuego[5];
                    Debug.Log(SemillaFire);
                    Invoke("CraftSemillaFuego", 3);
                }

                if (PocionDentro == true)
                {
                    potage.SetActive(true);
                    PocionDentro = false;
                    Invoke("CraftSemillas6", 3);

                }

                if (SemillaR_Dentro == true)
                {
                    potage.SetActive(true);
                    SemillaR_Dentro = false;
                    Invoke("CraftSemillasDR", 3);
                }
            }
        }
        // Same shape for the DF seed, or for D with F: Semilla7 or fireDF with a potion, the DF
        // seed without one.
        if (PocionDentro == true && SemillaDF_Dentro == true || Pocion2Dentro == true && SemillaDF_Dentro == true || SemillaD_Dentro == true && SemillaF_Dentro == true)
        {
            SePuedeMezclar = true;

            if (SePuedeMezclar == true && Encendido == true)
            {
                SemillaDF_Dentro = false;
                SemillaD_Dentro = false;
                SePuedeMezclar = false;

                if (Pocion2Dentro == true)
                {
                    potajeFuego.SetActive(true);
                    Pocion2Dentro = false;
                    SemillaFire = SemillasFuego[6];
                    Debug.Log(SemillaFire);
                    Invoke("CraftSemillaFuego", 3);
                }

                if (PocionDentro == true)
                {
                    potage.SetActive(true);
                    PocionDentro = false;
                    Invoke("CraftSemillas7", 3);

                }

                if (SemillaF_Dentro == true)
                {
                    potage.SetActive(true);
                    SemillaF_Dentro = false;
                    Invoke("CraftSemillasDF", 3);
                }
            }
        }
    }

    /// <summary>
    /// Each item sets only the one flag its tag names. A second item with the same tag changes
    /// nothing, so one flag stands for any number of items.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Pocion1")
        {
           
            PocionDentro = true;
        }

        if (col.gameObject.tag == "Pocion2")
        {

            Pocion2Dentro = true;
        }

        if (col.gameObject.tag == "SemillaD")
        {
            
            SemillaD_Dentro = true;
        }
        if (col.gameObject.tag == "SemillaR")
        {
            SemillaR_Dentro = true;
        }
        if (col.gameObject.tag == "SemillaL")
        {
            SemillaL_Dentro = true;
        }
        if (col.gameObject.tag == "SemillaF")
        {
            SemillaF_Dentro = true;
        }
        if (col.gameObject.tag == "s_dailium")
        {
            SemillaDL_Dentro = true;
        }
        if (col.gameObject.tag == "s_rosy")
        {
            SemillaDR_Dentro = true;
        }
        if (col.gameObject.tag == "s_daitus")
        {
            SemillaDF_Dentro = true;
        }
    }

    /// <summary>
    /// While the fire is lit, anything in the trigger is destroyed every physics step, including
    /// the player's items. A destroyed object raises no OnTriggerExit, so its flag drops here,
    /// unless a recipe that Update has yet to brew waits on it.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (Encendido == true)
        {
            if (SePuedeMezclar == false)
            {
                OnTriggerExit(col);
            }
            Destroy(col.gameObject);
        }
    }

    /// <summary>
    /// Called by Unity and also by OnTriggerStay. It clears the tag's flag even if another item
    /// with that tag is still inside.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Pocion1")
        {
            PocionDentro = false;
        }

        if (col.gameObject.tag == "Pocion2")
        {
            Pocion2Dentro = false;
        }

        if (col.gameObject.tag == "SemillaD")
        {
            SemillaD_Dentro = false;
        }
        if (col.gameObject.tag == "SemillaR")
        {
            SemillaR_Dentro = false;
        }
        if (col.gameObject.tag == "SemillaL")
        {
            SemillaL_Dentro = false;
        }
        if (col.gameObject.tag == "SemillaF")
        {
            SemillaF_Dentro = false;
        }
        if (col.gameObject.tag == "s_dailium")
        {
            SemillaDL_Dentro = false;
        }
        if (col.gameObject.tag == "s_rosy")
        {
            SemillaDR_Dentro = false;
        }
        if (col.gameObject.tag == "s_daitus")
        {
            SemillaDF_Dentro = false;
        }
        if (col.gameObject.tag == "Semilla1")
        {
            Semilla1_Dentro = false;
        }
        if (col.gameObject.tag == "Semilla2")
        {
            Semilla2_Dentro = false;
        }
    }
    /// <summary>
    /// Runs 3 seconds after its recipe. It clears the shared Encendido, shows the puff and spawns
    /// Semilla1 at the cauldron's x and z with y fixed at 0.1. It then hides the brew effect and
    /// schedules AnulaPlof. The other plain Craft methods differ only in which prefab they spawn.
    /// </summary>
    void CraftSemillas1()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(Semilla1, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof",3);
    }
    void CraftSemillas2()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(Semilla2, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    void CraftSemillas3()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(Semilla3, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    void CraftSemillas4()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(Semilla4, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    void CraftSemillas5()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(Semilla5, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    void CraftSemillasDL()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(SemillaDL, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    void CraftSemillas6()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(Semilla6, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    void CraftSemillasDR()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(SemillaDR, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    void CraftSemillas7()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(Semilla7, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    void CraftSemillasDF()
    {
        Encendido = false;
        plof.SetActive(true);
        Instantiate(SemillaDF, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potage.SetActive(false);
        Invoke("AnulaPlof", 3);
    }
    /// <summary>
    /// Uses the fire brew effect and fire puff instead of potage and plof, and spawns whatever
    /// SemillaFire holds at that moment.
    /// </summary>
    void CraftSemillaFuego()
    {
        Encendido = false;
        plofFuego.SetActive(true);
        Instantiate(SemillaFire, new Vector3(transform.position.x, 0.1f, transform.position.z), Quaternion.identity);
        potajeFuego.SetActive(false);
        Invoke("AnulaPlof", 3);
    }

    /// <summary>
    /// Hides both puffs whichever Craft scheduled it, so the first call after two close brews also
    /// hides the puff of the later one.
    /// </summary>
    void AnulaPlof()
    {
        plof.SetActive(false);
        plofFuego.SetActive(false);

    }
}
