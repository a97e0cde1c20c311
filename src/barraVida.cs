using UnityEngine;
using UnityEngine.UI;

public class barraVida : MonoBehaviour {
    [DontSaveMember]
    public RectTransform barra;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Bar width is the hunger value in units, height fixed at 25.
        barra.sizeDelta = new Vector2(scriptHambre.hambre, 25);

	}
}
