using UnityEngine;

/// <summary>
/// Advances a 0..1 day clock, turns and dims the sun, toggles the stars and triggers the daily seed
/// delivery.
/// </summary>
public class DayNightController : MonoBehaviour 
{
	public static bool plantar;
    public Light sun;
 
    [Range(0f, 1f)]
    public float currentTimeOfDay;//current time of day SON LES 12 DEL DIA MARCATS
 
    [HideInInspector]
    public float timeMultiplier = 1f;

    public float secondsInFullDay = 120f;//Les segons que es repetira cicle 	

    [DontSaveMember]
    public GameObject Estrellas;

    float sunInitialIntensity; //INTENSITAT DEL SOL

    GameObject cajaRespawn1;
    GameObject cajaRespawn2;

    bool seedDia;
    
	// Use this for initialization
	void Start () 
	{
        sunInitialIntensity = sun.intensity;

        //ASIGNAR TO GAMEOBJECT
        cajaRespawn1 = GameObject.Find("CajaRespawn1");
        cajaRespawn2 = GameObject.Find("CajaRespawn2");

        Estrellas = GameObject.Find("Estrellas");
    }
	
	// Update is called once per frame
	void Update () 
	{
        UpdateSun();

	    //CALCUL DEL CICLE NIT/DIA
        float horaAnterior = currentTimeOfDay;
        currentTimeOfDay += (Time.deltaTime / secondsInFullDay) * timeMultiplier;
            
        // Resetting to exactly 0 drops any overshoot, so each day is slightly longer than
        // secondsInFullDay at low frame rates.
        if (currentTimeOfDay >= 1)
        {
            currentTimeOfDay = 0;
            Debug.Log(seedDia);
            seedDia = true;
            Debug.Log(seedDia);
        }

        //COMENCA EL DIA
        // The frame's step from horaAnterior meets the window, so a long frame does not skip it.
        if(currentTimeOfDay >= 0.30 && horaAnterior <= 0.302)
        {
        	plantar = true;
            // seedDia makes the boxes spawn seeds once per wrap, not on every frame inside the
            // dawn window.
            if(seedDia)
            {
                cajaRespawn1.GetComponent<RespawnSeed>().RespawnCajaDiario();
                cajaRespawn2.GetComponent<RespawnSeed>().RespawnCajaDiario();

                seedDia = false;
                Debug.Log(seedDia);
            }
        }

        //Si el TimeOfDay se senyala a la hora de la noche, las estrellas se activan
        if (currentTimeOfDay >= 0.8 || currentTimeOfDay <= 0.2)
        {
            Estrellas.SetActive(true);
        }

        //Si el TimeOfDay se senyala a la hora del Dia, las estrellas se desactivan
        if (currentTimeOfDay >= 0.21 && currentTimeOfDay <= 0.70)
        {
            Estrellas.SetActive(false); 
        }

    }

    void UpdateSun()
    {
        // Maps 0..1 to -90..270 degrees of pitch; at 0.25 the sun is on the horizon, at 0.5 it
        // points straight down.
        sun.transform.localRotation = Quaternion.Euler((currentTimeOfDay * 360f) - 90, 170, 0);
       
       //canvi d'intensitat camp 
        float intensityMultiplier = 1;
        if (currentTimeOfDay <= 0.23f || currentTimeOfDay >= 0.75f)
        {
            intensityMultiplier = 0;
        }
        else if (currentTimeOfDay <= 0.25f)
        {
            // Ramps from 0 to 1 across 0.23..0.25; e.g. 0.24 gives (0.01)*50 = 0.5.
            intensityMultiplier = Mathf.Clamp01((currentTimeOfDay - 0.23f) * (1 / 0.02f));
        }
        else if (currentTimeOfDay >= 0.73f)
        {
            // Mirror ramp from 1 to 0 across 0.73..0.75; e.g. 0.74 gives 1 - 0.5 = 0.5.
            intensityMultiplier = Mathf.Clamp01(1 - ((currentTimeOfDay - 0.73f) * (1 / 0.02f)));
        }
         
         //aquest multiplicador conforma la intensitat del sol final
         sun.intensity = sunInitialIntensity * intensityMultiplier;
     }
}
