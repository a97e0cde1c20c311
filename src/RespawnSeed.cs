/*
 * Spawns one of three seed prefabs 1.5 units above this object when DayNightController calls
 * RespawnCajaDiario once per day cycle; the list is filled in Start, so calls must come after
 * Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class RespawnSeed : MonoBehaviour
{
    [DontSaveMember]
    public GameObject objeto1;
    [DontSaveMember]
    public GameObject objeto2;
    [DontSaveMember]
    public GameObject objeto3;
    [DontSaveMember]
    List<GameObject> listaObjetos = new List<GameObject>();

    void Start()
    {
        listaObjetos.Add(objeto1);
        listaObjetos.Add(objeto2);
        listaObjetos.Add(objeto3);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void RespawnCajaDiario()
    {

        // The integer overload excludes the max, so rnd is 0, 1 or 2, one per listed prefab.
        int rnd = Random.Range(0, 3); //genera semilla aleatoria
        Instantiate(listaObjetos[rnd], new Vector3(transform.position.x, transform.position.y +1.5f, transform.position.z), Quaternion.identity);//instancia semilla aleatorio

    }
}
