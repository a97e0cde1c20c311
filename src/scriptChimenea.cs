/*
 * Shows the FuegoChimenea child while Encendida is set. Every physics step, a zero tieneLenya
 * forces Encendida off and hides the fire.
 */
using UnityEngine;

public class scriptChimenea : MonoBehaviour {

    [DontSaveMember]
    public bool Encendida;
    [DontSaveMember]
    public int tieneLenya;

    private GameObject FuegoChimenea;

	// Use this for initialization
	void Start () {
        FuegoChimenea = transform.FindChild("FuegoChimenea").gameObject;
    }
	
	void FixedUpdate () {
		if(Encendida == true)
        {
            FuegoChimenea.SetActive(true);
        }

        if(tieneLenya == 0 || Encendida == false)
        {
            Encendida = false;
            FuegoChimenea.SetActive(false);
        }


	}
}
