/*
 * Wires the in-match UI buttons and shows the match result. Start attaches the listeners. Continue
 * and Close both leave Photon when in a room and then load the "Main" scene. Result opens the
 * result panel, chooses its text from GameManagerScript.instance.DidWin, and sends the new league
 * score to QuabeLorAPIServer.UpdateLeague. Controls moves the F, A and K buttons to the right or
 * left anchors, and MinusGun refreshes the ammo counters.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Photon.Pun;
public class InGameUIScript : MonoBehaviour {

    public Text AKtxt,Kartxt;
    public GameObject Pos1, Pos2, P1, P2;
    public Text P1Txt, P2Txt, Player1Txt, Player2Txt, WinnerName;
    public GameObject ResultUI;
    public Button WatchAdsButton,ContinueButton;
    public Text Ptxt;
    public bool soundeffect = true;
    public Button SoundEffectButton,CloseButton;
    public GameObject F, A, K, R_F, R_A, R_K, L_F, L_A, L_K;
    public void Start()
    {
        // The ad button turns non-interactable after its first press, so one panel requests one
        // ad.
        WatchAdsButton.onClick.AddListener(() => {
            QuabeLorAdsHelperUnityAds.instance.ShowAd();
            WatchAdsButton.interactable = false;
        });
        
       ContinueButton.onClick.AddListener(() => {

            if (PhotonNetwork.InRoom)
            {
                // Local player objects are destroyed while still in the room. The network steps
                // are skipped outside a room, and the scene loads in both cases.
                PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.LocalPlayer);
                PhotonNetwork.LeaveRoom();            
                PhotonNetwork.LeaveLobby();
                PhotonNetwork.Disconnect();

            }
           
            SceneManager.LoadScene("Main");
        });
        CloseButton.onClick.AddListener(() => {

            if (PhotonNetwork.InRoom)
            {
                PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.LocalPlayer);
                PhotonNetwork.LeaveRoom();
                PhotonNetwork.LeaveLobby();
                PhotonNetwork.Disconnect();

            }
          
            SceneManager.LoadScene("Main");
        });

        // Flips soundeffect on each press; Result also forces it to false.
        SoundEffectButton.onClick.AddListener(() => {
            if (soundeffect)
            {
                soundeffect = false;
            }
            else
            {
                soundeffect = true;
            }
        });
        
       

    }
  
    public void Result(string namewinner)
    {
       
            ResultUI.gameObject.SetActive(true);
            soundeffect = false;
        // The loser points are shown first and replaced when DidWin is true.
        Ptxt.text = "+" + QuabeLorAPIServer.instance.SettingGame.LoserP;
      

        if (GameManagerScript.instance.DidWin)
        {
          
           
                WinnerName.text = string.Format("You Win");

                Ptxt.text = "+" + QuabeLorAPIServer.instance.SettingGame.WinnerP;
                // For example, LegaResult 40 with WinnerP "15" sends "55" to UpdateLeague; a loss
                // with LoserP "5" would send "45".
                int winvale = GameManager.Player.LegaResult + int.Parse(QuabeLorAPIServer.instance.SettingGame.WinnerP);
                QuabeLorAPIServer.instance.UpdateLeague(winvale.ToString());
            
        }
        else
        {
            WinnerName.text = string.Format("<color=red>Mission Fail</color>");
            int losevale = GameManager.Player.LegaResult + int.Parse(QuabeLorAPIServer.instance.SettingGame.LoserP);
            QuabeLorAPIServer.instance.UpdateLeague(losevale.ToString());
        }
        
    }
    /// <summary>
    /// GameManagerScript passes true for side 1 and false for side 2; each button takes the screen
    /// position of its R_ or L_ anchor.
    /// </summary>
    public void Controls(bool isRight=true)
    {
        if (isRight)
        {
            F.GetComponent<RectTransform>().position = R_F.GetComponent<RectTransform>().position;
            A.GetComponent<RectTransform>().position = R_A.GetComponent<RectTransform>().position;
            K.GetComponent<RectTransform>().position = R_K.GetComponent<RectTransform>().position;
        }
        else
        {
            F.GetComponent<RectTransform>().position = L_F.GetComponent<RectTransform>().position;
            A.GetComponent<RectTransform>().position = L_A.GetComponent<RectTransform>().position;
            K.GetComponent<RectTransform>().position = L_K.GetComponent<RectTransform>().position;
        }
    }
    /// <summary>
    /// Only the counter for the given arm is updated, and any other Arms value changes nothing.
    /// </summary>
    public void MinusGun(MetaData.Arms Arm,int CountAK,int CountKar)
    {
        if (Arm == MetaData.Arms.AK47)
        {
            AKtxt.text = CountAK + "";
        }
       else if (Arm == MetaData.Arms.KAR98)
        {
            Kartxt.text = CountKar + "";
        }
    }
}
