/*
 * Hunger rises 0.2 per second when not eating, stopping just past 100. While comer is set it falls
 * 10 per second until it reaches contador, which stays 0 here. Each frame copies it to the static
 * hambre.
 */
using UnityEngine;

public class scriptHambre : MonoBehaviour {
    public float hambreInterna;
    public static float hambre;
    float contador;

    [DontSaveMember]
    public static bool comer;

    private void Update()
    {
        Comiendo();
        HambrePublica();

    }
    public void Contador()
    {
        if (hambreInterna <= 100)
        {
            hambreInterna += Time.deltaTime / 5;
        }
    }

    void Comiendo()
    {
        if (comer == true && hambreInterna <= contador)
        {
            comer = false;
        }

        if (comer == true)
        {
            hambreInterna -= Time.deltaTime * 10;
        }

        else
        {
            Contador();
        }
    }

    void HambrePublica()
    {
        hambre = hambreInterna;
    }

}
