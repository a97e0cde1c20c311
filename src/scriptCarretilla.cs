/*
 * Joins this object to the player's Rigidbody with a FixedJoint, or removes that joint. Joining
 * sets it to y -0.02 and ignores collisions between layers 13 and 14. activarJoint chooses which
 * happens and flips after each call.
 */
using UnityEngine;

public class scriptCarretilla : MonoBehaviour {

    public GameObject Jugador;

    private bool activarJoint;

    public void BoolJoint()
    {
        if (activarJoint == false)
        {
            activarJoint = true;
            Debug.Log(activarJoint);
        }

        else if (activarJoint == true)
        {
            activarJoint = false;
            Debug.Log(activarJoint);
        }
    }

    public void JointCarretilla()
    {
        if (activarJoint == false)
        {
            Destroy(GetComponent<FixedJoint>());
            Physics.IgnoreLayerCollision(13, 14, false);
            Debug.Log("joint destruido");
            activarJoint = true;
        }

        // Destroy only takes effect after the frame, so just after a removal the joint still
        // counts as present and none is added.
        if (activarJoint == true)
        {
            if (gameObject.GetComponent<FixedJoint>() == null)
            {
                transform.position = new Vector3(transform.position.x, -0.02f,transform.position.z);

                gameObject.AddComponent<FixedJoint>().connectedBody = Jugador.GetComponent<Rigidbody>();
                Physics.IgnoreLayerCollision(13, 14);
                Debug.Log("activar FixedJoint");
                activarJoint = false;
            }
            
        }
    }
}
