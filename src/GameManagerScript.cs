/*
 * Tracks the state of a two-player match and decides when it ends. Awake turns two UI anchor
 * points into world positions and keeps only their x values, and each player is later matched to a
 * side by comparing its x position with Player1Pos.x, so any other value counts as side 2.
 * SetNamesPlayer records each side's name and player object, and SetValueHit stores each side's
 * value and then calls ChickEndGame. ChickEndGame shows the result through InGameUI at most once
 * and sets DidWin when the winner's name equals the local player's name.
 */
using UnityEngine;
using Photon.Pun;
using ExitGames.Client.Photon;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerScript : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; InGameUIScript.Result reads DidWin through this reference.
    /// </summary>
    public static GameManagerScript instance;
    public bool DidWin;
    public InGameUIScript InGameUI;
    public PlayerScript Player;
    public Bullet Bullet;
    public int Player1 = 10, Player2 = 10;
    public PlayerScript P1, P2;
    public Vector3 Player1Pos, Player2Pos;
    public float PosY;
    public string nameplayer1, nameplayer2;
    public Transform Arena;
    public bool isAI;
    private void Awake()
    {
        instance = this;
        // Only x survives, and y and z are zeroed, because sides are told apart by exact float
        // equality on x alone.
        Vector3 po = Camera.main.ScreenToWorldPoint(InGameUI.Pos1.GetComponent<RectTransform>().position);
        po = new Vector3(po.x, 0f, 0f);
        Vector3 po2 = Camera.main.ScreenToWorldPoint(InGameUI.Pos2.GetComponent<RectTransform>().position);
        po2 = new Vector3(po2.x, 0f, 0f);
        Player1Pos = po;
        Player2Pos = po2;
      

    }
          // Use this for initialization
        void Start () {
        // Switches the shared SoundManager from the in-game track to the main track.
        GameManager.instance.SoundManager.MainSound.Play();
        GameManager.instance.SoundManager.InGame.Stop();

    }
   

    /// <summary>
    /// For the local player, Controls(true) places the buttons on the right anchors for side 1, and
    /// Controls(false) places them on the left anchors for side 2.
    /// </summary>
    public void SetNamesPlayer(float PosPlayer,PlayerScript Plr,string Names,bool isMine=false)
    {
        if (PosPlayer == Player1Pos.x)
        {
            nameplayer1 = Names;
            InGameUI.P1Txt.text = Names;
            P1 = Plr;
            if (isMine)
            {
                InGameUI.Controls(true);
               
            }

        }
        else
        {
            nameplayer2 = Names;
            InGameUI.P2Txt.text = Names;
            P2 = Plr;
            if (isMine)
            {
                InGameUI.Controls(false);
              
            }
        }
      

    }
    /// <summary>
    /// The value replaces the stored one and is not added to it: SetValueHit(Player2Pos.x, 0) sets
    /// Player2 to 0, and ChickEndGame then shows nameplayer1 as the winner.
    /// </summary>
    public void SetValueHit(float PosPlayer,int value)
    {
        if (PosPlayer == Player1Pos.x)
        {
            InGameUI.Player1Txt.text = value.ToString();
            Player1 = value;
        }
        else
        {
            InGameUI.Player2Txt.text = value.ToString();
            Player2 = value;
        }
        ChickEndGame(value);
    }
    /// <summary>
    /// Returns the name GameObject for the side whose x matches, and P2 for any other x.
    /// </summary>
    public GameObject MineName(float PosPlayer)
    {
        if (PosPlayer == Player1Pos.x)
        {
            return InGameUI.P1;           
        }
        else
        {
            return InGameUI.P2;    

        }
        
    }
    /// <summary>
    /// Result activates ResultUI, so this guard stops a second result. Player1 is checked first, so
    /// if both values are below 1, nameplayer2 wins.
    /// </summary>
    public void ChickEndGame(int Value)
    {
        if (!InGameUI.ResultUI.activeSelf)
        {
          
              if (Player1<1)
            {
                if (nameplayer2.Equals(GameManager.Player.NamePlayer))
                {
                    DidWin = true;
                }
                InGameUI.Result(nameplayer2);
            }
            else if (Player2 < 1)
            {
                if (nameplayer1.Equals(GameManager.Player.NamePlayer))
                {
                    DidWin = true;
                }
                InGameUI.Result(nameplayer1);
            }
            // These checks run only when no score result was shown above, and at most one of them
            // shows a result.
            else if (P1&&P2)
            {
                // A player with no Kar and no AK left loses; P1 is checked before P2.
                if (P1.CountKar <= 0 && P1.CountAK <= 0)
                {
                    if (nameplayer2.Equals(GameManager.Player.NamePlayer))
                    {
                        DidWin = true;
                    }
                    InGameUI.Result(nameplayer2);
                }
                else if (P2.CountKar <= 0 && P2.CountAK <= 0)
                {
                    if (nameplayer1.Equals(GameManager.Player.NamePlayer))
                    {
                        DidWin = true;
                    }
                    InGameUI.Result(nameplayer1);
                }

            }
        }
     
    }

}
