/*
 * Casts a ray along the object's local right axis each frame and sets inArea when the first
 * collider hit is tagged Player.
 */
using Photon.Pun;
using UnityEngine;

public class RayCastAI : MonoBehaviour
{

    Vector3 pos;
    RaycastHit Hit;
    float Distance = 25;
    public bool inArea=false;
    void Start()
    {
    }

    void Update()
    {
        pos =transform.TransformDirection(Vector3.right) * Distance;
        Debug.DrawRay(transform.position, pos,Color.green);
        // A miss leaves inArea at its last value.
        if (Physics.Raycast(transform.position, pos, out Hit))
        {
            if (Hit.collider.tag == "Player")
            {

                inArea = true;
            }
            else
            {
                inArea = false;
            }
        }
    }

}
