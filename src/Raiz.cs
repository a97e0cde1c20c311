using UnityEngine;

public class Raiz : MonoBehaviour {

    public GameObject Fruto;//AQUI INSTANCIAREMOS UN FRUTO
    [DontSaveMember]
    public static bool flor;//Si se cumple la condición crece y por lo tanto ya podemos instanciar el fruto

	// Use this for initialization
	void Start () {

        // First attempt after 10 s, then one every 60 s for the life of the object.
        InvokeRepeating("Florecer", 10.0f, 60.0f);
	
	}
	
	void Florecer () {

        //Aleatorio
        int rnd = Random.Range(0, 100);
      
        //QUE EL OBJETO SE CREE EN EL MAPA
        if(flor == true)
        {
            // Of 0..99, values 85..99 (15) and 20..35 (16) pass, about a 31% chance per attempt.
            if(rnd >= 85 || rnd >= 20 && rnd <= 35)
            {   
                   Instantiate (Fruto, transform.position, Quaternion.identity);
             }           

        }

	
	}
}
