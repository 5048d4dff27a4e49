/*
 * Each frame, moves the object GameManagerScript.MineName returns for this player's x position to
 * the player's screen position.
 */
using UnityEngine;
using Photon.Pun;
using UnityEngine.EventSystems;
public class PlayerColor : MonoBehaviourPun
{

    GameObject mine;
    void Start()
    {
        mine = GameManagerScript.instance.MineName(gameObject.transform.position.x);
    }
    private void Update()
    {
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        mine.transform.position = pos;
    }

}
