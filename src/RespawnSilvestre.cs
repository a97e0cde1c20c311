/*
 * Grows one wild plant beside this object on the daily planting signal: while the static
 * DayNightController.plantar is true it spawns a random prefab from four, then hayPlanta blocks
 * any further spawn from this instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class RespawnSilvestre : MonoBehaviour
{
    public bool hayPlanta;
    [DontSaveMember]
    public GameObject daisy;
    [DontSaveMember]
    public GameObject rosa;
    [DontSaveMember]
    public GameObject lirio;
    [DontSaveMember]
    public GameObject florDeLoto;

    [DontSaveMember]
    List<GameObject> listaSemillas = new List<GameObject>();

    // Use this for initialization
    void Start()
    {

        listaSemillas.Add(daisy);
        listaSemillas.Add(rosa);
        listaSemillas.Add(lirio);
        listaSemillas.Add(florDeLoto);
    }

    void Update()
    {
        if (DayNightController.plantar == true)
        {
            // Queued again every frame the flag is up; the first one to run clears the shared flag
            // about 0.2 s later, which gives every instance frames in which to see it.
            Invoke("BoolPlantar", 0.2f);

            RespawnFlorSilvestre();

        }
    }

    void BoolPlantar()
    {
        DayNightController.plantar = false;

    }

    public void RespawnFlorSilvestre()
    {
        //Si no hay ninguna planta

        if (hayPlanta == false)
        {
            hayPlanta = true;

            // 0 to 3, one index per listed prefab.
            int rnd = Random.Range(0, 4); //genera semilla aleatoria
            GameObject semilla = Instantiate(listaSemillas[rnd], new Vector3(transform.position.x + 1.5f, -0.2f, transform.position.z), Quaternion.identity);//instancia semilla aleatorio

            semilla.transform.parent = gameObject.transform;
        }



    }
}
