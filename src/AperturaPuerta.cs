using UnityEngine;

public class AperturaPuerta : MonoBehaviour
{
    public Animator anim;
    /// <summary>
    /// Static, so every door with this script shares one open flag, and any code setting it moves
    /// them all.
    /// </summary>
    public static bool abierta = false;

    void Start()
    {
        // Replaces any Inspector-assigned Animator with this object's own.
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // Resent every frame, so the Animator follows the flag.
        if (!abierta)
        {
            anim.SetBool("puertaOpen",false);
        }

        else
        {
            anim.SetBool("puertaOpen",true);
        }

    }
}
