/*
 * Drives the main menu. Start wires the buttons, then shows either the stored player name and
 * score or an account prompt, switches the music, and asks the leaderboard helper for the top
 * league players. A saved "PlayerName" key in PlayerPrefs is the only test for an existing player;
 * it gates both the start button and the startup prompt. The dialog methods share MessageBox and
 * overwrite its texts and callbacks before showing it. fullTopPlayer reads the leaderboard data
 * held by QuabeLorAPILeaderBored.instance to fill the ten TopPlayer rows.
 */
using Photon.Pun;
using PlayFab.ClientModels;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MainUIScript : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start rather than Awake, so it points at this menu only once Start has run.
    /// </summary>
    public static MainUIScript instance;

    public Text EndDay;
    public Text Today;
    public Button StartGameButton;
    public Button SettingButton;
    public SettingUI SettingUI;
    public UserUI UserUI;
    public Button CloseButton;
    public MessageUI MessageBox;
    public MessageUI MessageBoxRateUS;
    public Button RateUSButton;
    public Button AdsButton;
    public Text NameplayerTxt;
    public Text PTxt;

    /// <summary>
    /// Needs at least ten rows, because the fill loop in fullTopPlayer indexes slots 0 through 9.
    /// </summary>
    public List<TopPlayerItemScript> TopPlayer ;

    private void Start()
    {
        instance = this;
        StartGameButton.onClick.AddListener(() =>
        {
            // Without a saved name the user setup panel opens instead of the game scene loading.
            if (PlayerPrefs.HasKey("PlayerName"))
            {
                PhotonNetwork.LoadLevel("Game");
            }
            else
            {
                UserUI.gameObject.SetActive(true);
            }
          
        });
        RateUSButton.onClick.AddListener(RateUs_OnCLick);

        SettingButton.onClick.AddListener(ShowSettingUI);
        AdsButton.onClick.AddListener(() =>
        {
            QuabeLorAdsHelperUnityAds.instance.ShowAd();
        });
        CloseButton.onClick.AddListener(() =>
        {
            ExitFromGame();
        });

        if (!PlayerPrefs.HasKey("PlayerName"))
        {
            ShowMessageCreateOrLoadAccount();
        }
        else
        {
            NameplayerTxt.text = PlayerPrefs.GetString("PlayerName");
            if (PlayerPrefs.HasKey("LegaResult"))
            {
                // LegaResult is stored as a string and shown after "P " as it is; when it is
                // absent the label reads "P 0".
                PTxt.text = "P " +  PlayerPrefs.GetString("LegaResult");
            }
            else
            {
                PTxt.text = "P 0";
            }
        }


        InitializerManager.instance.Container.gameObject.SetActive(false);
        GameManager.instance.SoundManager.InGame.Play();
        GameManager.instance.SoundManager.MainSound.Stop();
        #region TopPlayer


        // Every row starts hidden, and only fullTopPlayer activates rows, so none shows before it
        // fills them.
        foreach(TopPlayerItemScript TopP in TopPlayer)
        {
            TopP.gameObject.SetActive(false);

        }
        QuabeLorAPILeaderBored.instance.GetTopPlayerLeague();
        #endregion

    }
    public void SetText()
    {
        // Writes a score of "0" to PlayerPrefs and refreshes both labels, so PTxt reads "P 0".
        PlayerPrefs.SetString("LegaResult", "0");
        NameplayerTxt.text = PlayerPrefs.GetString("PlayerName");
        PTxt.text = "P " + PlayerPrefs.GetString("LegaResult");
    }
    private void ExitFromGame()
    {
        MessageBox.TextMessge.text = "Do you want really out from \n\r the game .";
        MessageBox.EnableCancelButton(true);
        MessageBox.TextOkButon.text = "Yes";
        MessageBox.TextCancleButton.text = "No";
        // Plain assignment replaces any callback left by an earlier dialog on the shared
        // MessageBox, so only this dialog's actions run.
        MessageBox.OkClicked = () =>
        {
            Application.Quit();
        };
        MessageBox.CancelClicked = () =>
        {
            MessageBox.gameObject.SetActive(false);
        };
        MessageBox.gameObject.SetActive(true);

    }

    public void ShowMessageCreateOrLoadAccount()
    { 
        MessageBox.TextMessge.text = "Do you have account or \r\nDo you want create new one .";
        MessageBox.EnableCancelButton(true);
        MessageBox.TextOkButon.text = "New Account";
        MessageBox.TextCancleButton.text = "Recover Account";
        MessageBox.OkClicked = () =>
        {
            UserUI.gameObject.SetActive(true);
            MessageBox.gameObject.SetActive(false);
        };
        MessageBox.CancelClicked = () =>
        {
            MessageBox.gameObject.SetActive(false);
            QuabeLorAPIServer.instance.RecoverAccount();
        };
        MessageBox.gameObject.SetActive(true);

    }

    public void RateUs_OnCLick()
    {
        MessageBoxRateUS.TextMessge.text = "Our player if you like our game please Rate for us.";
        MessageBoxRateUS.EnableCancelButton(true);
        MessageBoxRateUS.TextOkButon.text = "Rate";
        MessageBoxRateUS.TextCancleButton.text = "Cancel";
        MessageBoxRateUS.OkClicked = () =>
        {
            Application.OpenURL(QuabeLorAPIServer.instance.SettingGame.VoteButton);
            MessageBoxRateUS.gameObject.SetActive(false);
        };
        MessageBoxRateUS.CancelClicked = () =>
        {
            MessageBoxRateUS.gameObject.SetActive(false);
        };
        MessageBoxRateUS.gameObject.SetActive(true);

    }
    public void OnlineMode_OnClick()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();

    }
    public void ShowStorUI()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();
        
    }
    public void ShowSettingUI()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();
        SettingUI.gameObject.SetActive(true);
    }
    public void fullTopPlayer()
    {

        // "ddd" gives the abbreviated weekday name in the current culture, for example "Mon".
        Today.text = DateTime.Today.ToString("ddd");
        DateTime allDate = QuabeLorAPILeaderBored.instance.Player.NextReset.Value;
        // TotalDays is a double counted from today's midnight, so a reset 3 days and 12 hours away
        // shows as 3.5.
        EndDay.text = string.Format("<color=Yellow>{0}</color> Day", (allDate - DateTime.Today).TotalDays);
        // With exactly ten entries every row shows real data and no local-player highlight is
        // applied. Any other count runs the loop below, which mixes real entries with filler rows.
        if(QuabeLorAPILeaderBored.instance.Player.Leaderboard.Count == 10)
        {
            for(int i =0;i< QuabeLorAPILeaderBored.instance.Player.Leaderboard.Count; i++)
            {
                TopPlayer[i].gameObject.SetActive(true);
                TopPlayer[i].NameplayerTxt.text = QuabeLorAPILeaderBored.instance.Player.Leaderboard[i].DisplayName;
                TopPlayer[i].valueTxt.text = "<color=white>P</color> " + QuabeLorAPILeaderBored.instance.Player.Leaderboard[i].StatValue.ToString();

            }
        }
        else
        {
            for (int i = 0; i < 10; i++)
            {
                TopPlayer[i].gameObject.SetActive(true);
                if (i < QuabeLorAPILeaderBored.instance.Player.Leaderboard.Count)
                {
                    // The local player's entry is matched by PlayFabId against the account payload
                    // and shown in cyan between asterisks; other players are shown in red.
                    if(QuabeLorAPILeaderBored.instance.Player.Leaderboard[i].PlayFabId == QuabeLorAPIServer.instance.InfoPlayerPayload.AccountInfo.PlayFabId)
                    {
                        TopPlayer[i].NameplayerTxt.text = string.Format("<color=cyan>* {0} *</color>", QuabeLorAPILeaderBored.instance.Player.Leaderboard[i].DisplayName);
                    }
                    else
                    {
                        TopPlayer[i].NameplayerTxt.text =  string.Format("<color=red>{0}</color>", QuabeLorAPILeaderBored.instance.Player.Leaderboard[i].DisplayName);
                    }
                    TopPlayer[i].valueTxt.text = "<color=white>P</color> " + QuabeLorAPILeaderBored.instance.Player.Leaderboard[i].StatValue.ToString();

                }
                else
                {

                    // Slots past the real entries get a random name from ContryName.NameOnlineAI
                    // and a score from Random.Range(1, 10). Its integer maximum is exclusive, so
                    // the score runs from 1 to 9. For example, with 4 real entries, slots 4 to 9
                    // get filler.
                    int randomNameIndex = UnityEngine.Random.Range(0, ContryName.NameOnlineAI.Length);
                    int randomScore = UnityEngine.Random.Range(1, 10);
                    TopPlayer[i].NameplayerTxt.text = ContryName.NameOnlineAI[randomNameIndex];
                    TopPlayer[i].valueTxt.text = "<color=white>P</color> " + randomScore;


                }

            }

        }
    }
}
