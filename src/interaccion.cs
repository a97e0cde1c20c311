/*
 * Each frame casts a ray from the centre of mainCamera's screen to show a HUD hint for the aimed
 * object, handle E presses on buttons, fireplace, wheelbarrow, door and fruit, and show the hunger
 * message. A second, longer ray shows the water bar for objects on layer 9, sized from their
 * scriptCrecimiento.reservaAgua. Start must find the UI objects by name before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class interaccion : MonoBehaviour {

	[DontSaveMember]
	public GameObject mainCamera;
	[DontSaveMember]
	private Text textoHUD;

    [DontSaveMember]
    private Text textoHungry;

    /// <summary>
    /// Every tag check below writes it in one branch or the other, so after the chain it holds the
    /// result of the final Fruto check; the next frame then blanks the HUD text unless it is true.
    /// </summary>
    [DontSaveMember]
	public bool tocando;

    [DontSaveMember]
    public static bool textoHambre;

    [DontSaveMember]
    public AudioSource comerSound;

    [DontSaveMember]
    public bool tocada;
    /// <summary>
    /// Root of the water UI; the bar and icon are shown and hidden together through its child
    /// Images.
    /// </summary>
    private Image FondoAgua;
    private Image BarraAgua;
    private Image IconoAgua;



    // Use this for initialization
    void Start () 
	{
		textoHUD = GameObject.Find ("TextoBase").GetComponent<Text>();
        textoHungry = GameObject.Find("TextoHambre").GetComponent<Text>();
        FondoAgua = GameObject.Find ("FondoAgua").GetComponent<Image> ();
		// The water UI starts hidden until the ray finds a layer-9 object.
		CanvasDelAguaFalse ();
	}

	// Update is called once per frame
	void Update () 
	{
		// Clears the previous frame's hint; if the player still aims at a labelled object, a check
		// below writes the label again this frame, so it only lingers while aimed.
		if (tocando == false) {
			textoHUD.text = " ";
		}

        // At 100 or more the message tells the player to eat; PersonajeInteractivo then lets only
        // fruit be picked up.
        if (scriptHambre.hambre >= 100)
        {
            textoHungry.text = "You are hungry. \n Eat some fruit to work again.";
        }
        else
        {
            textoHungry.text = string.Empty;
        }

		int x = Screen.width / 2;
		int y = Screen.height / 2;

		// Screen centre, the same aiming point PersonajeInteractivo uses for pickup.
		Ray ray = mainCamera.GetComponent<Camera>().ScreenPointToRay(new Vector3(x, y));
		Debug.DrawRay (transform.position, transform.forward * 3.0f);
		RaycastHit hit;

		// Interactions reach 2 units; the water bar check below casts its own 5-unit ray.
		if (Physics.Raycast(ray, out hit, 2f))
		{
			if (hit.collider.tag == "BotonPerolo" && Input.GetKeyDown("e")){
				if (scriptCaldera.SePuedeMezclar == true){
					scriptCaldera.Encendido = true;
					Debug.Log("Perolo encendido");
				}

				// Checked separately from scriptCaldera, so one E press can set both the static
				// cauldron flag and this mixer.
				if (hit.collider.GetComponentInParent<scriptMezclas> ().sePuedeMezclar == true) {
					hit.collider.GetComponentInParent<scriptMezclas>().encendido = true;
					Debug.Log ("Mezclando componentes");
				}
			}

			if (hit.collider.tag == "Chimenea" && Input.GetKeyDown("e"))
			{
				Debug.Log("pulsando boton chimenea");
				
				// Lighting needs at least one firewood counted in tieneLenya, which ScriptLenyo's
				// triggers raise and lower; putting it out has no condition, so E on a lit
				// fireplace turns it off.
				if (hit.collider.GetComponentInParent<scriptChimenea>().Encendida == false && hit.collider.GetComponentInParent<scriptChimenea>().tieneLenya > 0)
				{

					hit.collider.GetComponentInParent<scriptChimenea>().Encendida = true;

					Debug.Log("Chimenea encendida");
				}

				else if (hit.collider.GetComponentInParent<scriptChimenea>().Encendida == true)
				{

					hit.collider.GetComponentInParent<scriptChimenea>().Encendida = false;

					Debug.Log("Chimenea apagada");
				}
			}   
			
			if (hit.collider.tag == "Carretilla" && Input.GetKeyDown("e"))
			{
				// The wheelbarrow's behaviour lives in scriptCarretilla; E here only triggers it.
				hit.collider.GetComponent<scriptCarretilla>().JointCarretilla();
			}

			// E toggles the static AperturaPuerta.abierta, so all readers of that flag share one
			// door state.
			if (hit.transform.tag == "Puerta" && Input.GetKeyDown("e"))
			{
				tocando = true;
				if (AperturaPuerta.abierta == false){
					AperturaPuerta.abierta = true;
					Debug.Log("Puerta abierta");
				}else {
					AperturaPuerta.abierta = false;
				}
			}
            
			// Each label check rewrites textoHUD.text when its tag matches; a hit carries one tag,
			// so the text shown is that tag's label.
			if (hit.transform.tag == "Puerta") {
				textoHUD.text = "Door \n Press (E) to open";
				tocando = true;
				tocada = true;

            } else {
				tocando = false;
			}	
				
			if (hit.transform.tag == "BotonPerolo"){
				textoHUD.text = "Start Crafting \n Press (E) to craft";
				tocando = true;
            } else {
				tocando = false;
			}	
				
			// Seed tags differ only in their label; all say to hold the left mouse button, which
			// PersonajeInteractivo uses to carry objects that have ObjetoInteractivo.
			if (hit.transform.tag == "Semilla1"){
				textoHUD.text = "Lunar Daisy Seed \n Hold (Left Mouse Button) to Grab";
				tocando = true;
			} else {
				tocando = false;
			}
				
			if (hit.transform.tag == "Semilla2"){
				textoHUD.text = "Lunar Rose Seed \n Hold (Left Mouse Button) to Grab";
				tocando = true;
			} else {
				tocando = false;
			}
			
			if (hit.transform.tag == "Semilla3"){
				textoHUD.text = "Lunar Lilium Seed \n Hold (Left Mouse Button) to Grab";
				tocando = true;
			} else {
				tocando = false;
			}
				
			if (hit.transform.tag == "Semilla4"){
				textoHUD.text = "Lunar Lotus Seed \n Hold (Left Mouse Button) to Grab";
				tocando = true;
			} else {
				tocando = false;
			}

                if (hit.transform.tag == "Semilla5"){
				textoHUD.text = "Lobra Seed \n Hold (Left Mouse Button) to Grab";
				tocando = true;
				} else {
					tocando = false;
				}
				
				if (hit.transform.tag == "Semilla6"){
					textoHUD.text = "Eside Seed \n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}

				if (hit.transform.tag == "s_daisy_flamicite"){
					textoHUD.text = "Ignis Daisy Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}

				if (hit.transform.tag == "s_lilium_flamicite"){
					textoHUD.text = "Ignis Lilium Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}
				
				if (hit.transform.tag == "s_rose_flamicite"){
					textoHUD.text = "Ignis Rose Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}
				
				if (hit.transform.tag == "s_lotus_flamicite"){
					textoHUD.text = "Ignis Lotus Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}
				
				//plantes normals
				if (hit.transform.tag == "semillaR"){
					textoHUD.text = "Rose Seed \n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}
				
				if (hit.transform.tag == "semillaL"){
					textoHUD.text = "Lilium Seed \n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}
				
				if (hit.transform.tag == "semillaF"){
					textoHUD.text = "Lotus Seed \n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}

				if (hit.transform.tag == "semillaD"){
					textoHUD.text = "Daisy Seed \n Hold (Left Mouse Button) to Grab";
                        tocando = true;
                } else {
					tocando = false;
				} 
				
				if (hit.transform.tag == "Pocion1"){
					textoHUD.text = "Stibium \n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}
				
				if (hit.transform.tag == "Pocion2"){
					textoHUD.text = "Flamicite \n Hold (Left Mouse Button) to Grab";
					tocando = true;
				} else {
					tocando = false;
				}
				
				// Tools and the wheelbarrow say E to equip; of these, only the wheelbarrow's E is
				// read in this method.
				if (hit.transform.tag == "HachaObj"){
					textoHUD.text = "Axe \n Press (E) to Equip";
					tocando = true;
				} else {
					tocando = false;
				}
				
				if (hit.transform.tag == "RegaderaObj"){
					textoHUD.text = "Watering Can \n Press (E) to Equip";
					tocando = true;
				} else {
					tocando = false;
				}
				
				if (hit.transform.tag == "Carretilla"){
					textoHUD.text = "Wheelbarrow \n Press (E) to Equip";
					tocando = true;
				} else {
					tocando = false;
				}

                if (hit.transform.tag == "Chimenea"){
					textoHUD.text = "Fireplace \n Press (E) to Ignite (Requiere Firewood)";
					tocando = true;
				} else {
					tocando = false;
				}

				if (hit.transform.tag == "Lenyo"){
					textoHUD.text = "Firewood\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "Carbon"){
					textoHUD.text = "Coal\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "Azufre"){
					textoHUD.text = "Sulfur\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				// Plant tags prompt E for a seed; E for these tags is not read here.
				if (hit.transform.tag == "Daisy"){
					textoHUD.text = "Daisy\n Press 'E' to get seed";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "Lotus"){
					textoHUD.text = "Lotus\n Press 'E' to get seed";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "Lilium"){
					textoHUD.text = "Lilium\n Press 'E' to get seed";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "Rose"){
					textoHUD.text = "Rose\n Press 'E' to get seed";
					tocando = true;
				}else {tocando = false;}


				if (hit.transform.tag == "s_dailium"){
					textoHUD.text = "Dailium Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "s_dailium_flamicite"){
					textoHUD.text = "Ignis Dailium Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "s_dailium_lunar"){
					textoHUD.text = "Lunar Dailium Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "s_daitus"){
					textoHUD.text = "Daitus Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "s_daitus_flamicite"){
					textoHUD.text = "Ignis Daitus Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "s_daitus_lunar"){
					textoHUD.text = "Lunar Daitus Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "s_rosy"){
					textoHUD.text = "Rosy Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "s_rosy_flamicite"){
					textoHUD.text = "Ignis Rosy Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "s_rosy_lunar"){
					textoHUD.text = "Lunar Rosy Seed\n Hold (Left Mouse Button) to Grab";
					tocando = true;
				}else {tocando = false;}


				// These capitalised Semilla tags are distinct from the lowercase semilla ones
				// above, since tag comparison is case-sensitive.
				if (hit.transform.tag == "SemillaR"){
					textoHUD.text = "Rose Seed\n Press 'E' to get seed";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "SemillaL"){
					textoHUD.text = "Lilium Seed\n Press 'E' to get seed";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "SemillaD"){
					textoHUD.text = "Daisy Seed\n Press 'E' to get seed";
					tocando = true;
				}else {tocando = false;}

				if (hit.transform.tag == "SemillaF"){
					textoHUD.text = "Lotus Seed\n Press 'E' to get seed";
					tocando = true;
				}else {tocando = false;}

				// Last check in the chain, so its result decides tocando for the frame and whether
				// the hint survives the next frame's clear.
				if (hit.transform.tag == "Fruto"){
					textoHUD.text = "Fruit\n Hold (Left Mouse Button) to Grab\n Press (E) to Eat";
					tocando = true;

                    // This eats fruit that is only being aimed at; a carried fruit is eaten in
                    // PersonajeInteractivo.checkDrop instead. The sound plays from this object's
                    // AudioSource, so destroying the fruit does not cut it off.
                    if(Input.GetKeyDown("e"))
                    {
                        //que suene y desaparezca de la escena y lo ponga a true
                        comerSound.Play();
                        scriptHambre.comer = true;
                        Destroy(hit.transform.gameObject);
                    }

                }else {tocando = false;}
		}else {tocando = false;}

        // Reuses hit with a 5-unit ray, so growing plants show their water from farther away than
        // interactions reach.
        if (Physics.Raycast(ray, out hit, 5f))
        {
            if (hit.transform.gameObject.layer == 9)
            {

                CanvasDelAguaTrue();

                // Bar width equals reservaAgua directly and height is fixed at 15; a reserve of 40
                // gives a 40 by 15 bar. FindChild looks for BarraAgua among FondoAgua's direct
                // children.
                FondoAgua.transform.FindChild("BarraAgua").GetComponent<RectTransform>().sizeDelta = new Vector2(hit.transform.GetComponent<scriptCrecimiento>().reservaAgua, 15);
            }
            else
            {
                CanvasDelAguaFalse();
            }
        }
        else
        {
            CanvasDelAguaFalse();
        }
	}


	/// <summary>
	/// Enables every Image under FondoAgua, including FondoAgua's own, since
	/// GetComponentsInChildren includes the object itself.
	/// </summary>
	void CanvasDelAguaTrue()
    {
        Image[] imagenes = FondoAgua.GetComponentsInChildren<Image>();
        foreach (Image imagen in imagenes)
        {
            imagen.enabled = true;
        }
    }

    /// <summary>
    /// Hides by disabling Images rather than deactivating objects, so the GameObjects stay active
    /// and GetComponentsInChildren finds them again.
    /// </summary>
    void CanvasDelAguaFalse()
    {
        Image[] imagenes = FondoAgua.GetComponentsInChildren<Image>();
        foreach (Image imagen in imagenes)
        {
            imagen.enabled = false;

        }
    }
}
