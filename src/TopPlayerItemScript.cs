/*
 * Holds two text fields, for a player name and a value; Start does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopPlayerItemScript : MonoBehaviour
{
    public Text NameplayerTxt;
    public Text valueTxt;
    void Start()
    {
        
    }

}
