/*
 * Drops a materiaPrima item each time Fire1 has been held for 5 seconds in total while an object
 * tagged Hacha is inside this trigger. It destroys this object once lifeArbol is at or below 0.
 * The static estaEnArbol is set while Fire1 is held inside and cleared when the axe leaves.
 */
using UnityEngine;

public class scriptHacha : MonoBehaviour
{
    [DontSaveMember]
    public GameObject materiaPrima;
    [DontSaveMember]
    public static bool estaEnArbol;
    [DontSaveMember]
    Vector3 posicionJugador;
    [DontSaveMember]
    public float lifeArbol = 100;
    [DontSaveMember]
    float golpes = 5;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (golpes <= 0)
        {
            SpawnMaterial();
        }
       
        if (lifeArbol <= 0)
        {
            ArbolCaido();
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Hacha")
        {
            posicionJugador = col.transform.position;
            if (Input.GetButton("Fire1"))
                {
                estaEnArbol = true;
                    golpes -= Time.deltaTime;
                }
        }
    }

    void OnTriggerEnter(Collider col)
    {

    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Hacha")
        {
            estaEnArbol = false;
        }
    }

    void SpawnMaterial()
    {
        // Spawns 2 units along this object's forward from the axe's last seen position, then
        // restarts the 5-second count.
        Instantiate(materiaPrima, posicionJugador + transform.forward * 2, Quaternion.identity);
        golpes = 5;
    }

    void ArbolCaido()
    {
        Destroy(gameObject);
    }
}
