/*
 * Logs in to PlayFab and loads the startup data. LoginServer logs in with a device ID and creates
 * an account when none exists. A device without the "FirstRun" PlayerPrefs key first uploads
 * device details as user data, and both paths then reach GetPlayerCombinedInfo. That method stores
 * the payload, copies title settings into SettingGame, and either continues to GetUserData or
 * shows the update prompt if the app version is not listed. Failures show a reconnect prompt
 * through InitializerManager. Other methods set or recover the display name, store the league
 * score, and clear local data.
 */
using UnityEngine;
using PlayFab;
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;
using UnityEngine.SceneManagement;
using Photon.Pun;
public class QuabeLorAPIServer : MonoBehaviour
{
    public static QuabeLorAPIServer instance;
    public LoginResult Playerid;
    /// <summary>
    /// Starts non-null and is replaced by the server payload in GetPlayerCombinedInfo;
    /// RecoverAccount and GetUserData read PlayerProfile from it.
    /// </summary>
    public GetPlayerCombinedInfoResultPayload InfoPlayerPayload = new GetPlayerCombinedInfoResultPayload();
    /// <summary>
    /// Its strings stay null until GetGloablDataFromPlayFab fills them from title data.
    /// </summary>
    public Setting SettingGame = new Setting();
    private void Awake()
    {
        instance = this;
    }
    public void LoginServer()
    {
        if (string.IsNullOrEmpty(PlayFabSettings.TitleId))
        {
            PlayFabSettings.TitleId = "YOUR_TITLE_ID"; 
        }
        ScurityCore.Installation install = new ScurityCore.Installation();
        // CreateAccount true means an unseen device ID gets a new account, so this call both
        // registers and logs in.
        var request = new LoginWithCustomIDRequest { CustomId = install.IdDevice(), CreateAccount = true };
        PlayFabClientAPI.LoginWithCustomID(request, instance.OnLoginSuccess , instance.OnLoginFailure);
    }
   
    public void OnLoginSuccess(LoginResult result)
    {
        Playerid = result;
        // The presence of a local PlayerPrefs key decides whether device data is uploaded first.
        if (!PlayerPrefs.HasKey("FirstRun"))
        {
            SetPart1_UserData();
        }
        else
        {
            GetPlayerCombinedInfo();
        }
    }
    public void OnLoginFailure(PlayFabError error)
    {
        // Error details are dropped, so every failure shows the same reconnect prompt.
        OnLoginFailure();
    }
    public void OnLoginFailure()
    {
        InitializerManager.instance.Message.TextMessge.text = "There is Error with connection by Server \r\nDo you want to reconnection again.";
        InitializerManager.instance.Message.EnableCancelButton(true);
        InitializerManager.instance.Message.TextOkButon.text = "Reconnect";
        InitializerManager.instance.Message.TextCancleButton.text = "Cancel";
        InitializerManager.instance.Message.OkClicked = () =>
        {
            // Reconnect restarts the whole path from LoginServer.
            LoginServer();
            InitializerManager.instance.Message.gameObject.SetActive(false);
        };
        InitializerManager.instance.Message.CancelClicked = () =>
        {
            InitializerManager.instance.Message.gameObject.SetActive(false);
        };
        InitializerManager.instance.Message.gameObject.SetActive(true);
    }
    public void OnUpdate()
    {
        InitializerManager.instance.Message.TextMessge.text = "There are update for the game please install from store.";
        // The cancel button is hidden, and OK opens SettingGame.VoteButton without closing the
        // box, so the prompt stays up.
        InitializerManager.instance.Message.EnableCancelButton(false);
        InitializerManager.instance.Message.TextOkButon.text = "Update";
        InitializerManager.instance.Message.TextCancleButton.text = "Cancel";
        InitializerManager.instance.Message.OkClicked = () =>
        {
            Application.OpenURL(instance.SettingGame.VoteButton);
        };
        InitializerManager.instance.Message.CancelClicked = () =>
        {
            InitializerManager.instance.Message.gameObject.SetActive(false);
        };
        InitializerManager.instance.Message.gameObject.SetActive(true);
    }
    public void SetPart1_UserData()
    {
        var request = new UpdateUserDataRequest();
        // New players start with LegaResult "0"; the data is uploaded with public permission.
        request.Data = new Dictionary<string, string>()
        {
		    {"DeviceLangauge", Application.systemLanguage.ToString() },
            {"DeviceName",SystemInfo.deviceName },
            {"DeviceModel" ,SystemInfo.deviceModel},
            {"LegaResult" ,"0"},
            {"DeviceSystem" ,SystemInfo.operatingSystem}
        };
        request.Permission = UserDataPermission.Public;
        PlayFabClientAPI.UpdateUserData(request, (result) => {
            // Order on success: save the PlayFab id, mark the first run, then load the combined
            // info.
            GameManager.Scurity.Writing("PlayId", Playerid.PlayFabId);
            CashFirstRun();
            GetPlayerCombinedInfo();
        }, (error) =>
        {
            OnLoginFailure(error);
        });
    }
    public void RecoverAccount()
    {

        // A display name on the server restores the local name and resets the local LegaResult to
        // 0. Without one, the name entry UI opens.
        if (!string.IsNullOrEmpty(instance.InfoPlayerPayload.PlayerProfile.DisplayName))
        {
            GameManager.Player.NamePlayer = instance.InfoPlayerPayload.PlayerProfile.DisplayName;
            GameManager.Player.LegaResult = 0;
            GameManager.Scurity.Writing("PlayerName", GameManager.Player.NamePlayer);
            GameManager.Scurity.Writing("LegaResult", "0");
            if (MainUIScript.instance && MainUIScript.instance.gameObject.activeSelf)
            {
                MainUIScript.instance.SetText();
            }
        }
        else
        {
            MainUIScript.instance.UserUI.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Value must be integer text: it is stored, parsed into Player.LegaResult, and passed to the
    /// leaderboard statistic.
    /// </summary>
    public void UpdateLeague(string Value)
    {
        GameManager.Scurity.Writing("LegaResult", Value);
        GameManager.Player.LegaResult = int.Parse(Value);
        QuabeLorAPILeaderBored.instance.CreatePlayerStatisticDefinition(int.Parse(Value));
    }
    /// <summary>
    /// Writes "FirstRun" only when PlayerPrefs does not yet have the key.
    /// </summary>
    public void CashFirstRun()
    {
        if (!PlayerPrefs.HasKey("FirstRun"))
        {
            GameManager.Scurity.Writing("FirstRun", "1");
        }
    }
    public void GetPlayerCombinedInfo()
    {
        GetPlayerCombinedInfoRequest request = new GetPlayerCombinedInfoRequest();
        request.PlayFabId = Playerid.PlayFabId;
        request.InfoRequestParameters = new GetPlayerCombinedInfoRequestParams()
        {
            GetPlayerProfile = true,
            GetUserAccountInfo = true,
            GetUserInventory = true,
            GetUserVirtualCurrency = true,
            GetUserData = true,
            GetUserReadOnlyData = true,
            GetCharacterInventories = true,
            GetTitleData = true,
            GetPlayerStatistics = true,
            ProfileConstraints = new PlayerProfileViewConstraints()
            {
                ShowLocations = true,
                ShowAvatarUrl=true,
                ShowDisplayName=true
            }
        };
        PlayFabClientAPI.GetPlayerCombinedInfo(request, (result) => {
            // A missing payload is handled like a failed request.
            if (result.InfoResultPayload == null)
            {
                OnLoginFailure();
                return;
            }
            InfoPlayerPayload = result.InfoResultPayload;
            GetGloablDataFromPlayFab(result.InfoResultPayload.TitleData);
            // Version may hold several versions separated by underscores; ChickVersion decides
            // whether this build is among them.
            string CurrentVersion = result.InfoResultPayload.TitleData["Version"];
            if (ChickVersion(CurrentVersion))
            {
                // Loading progress is advanced only when the version matches.
                InitializerManager.instance.FullAmountLoading(0.2f);
                GetUserData(result.InfoResultPayload.UserData);
            }
            else
            {
                OnUpdate();
            }
        }, (error) =>
        {
            OnLoginFailure();
        });
    }
    public void GetUserData(Dictionary<string, UserDataRecord> resultServer)
    {
        // Only the dictionary's non-null state is checked, and its entries are not read. Player is
        // rebuilt from the locally stored name.
        if (resultServer!=null)
        {
            try
            {
                GameManager.Player = new MinePlayer();
                GameManager.Player.NamePlayer = GameManager.Scurity.Reading("PlayerName");
                QuabeLorAPILeaderBored.instance.getmyStatistics();
                if (InfoPlayerPayload.PlayerProfile.Locations != null)
                {
                    // Uses the first location's country code, or "TR" when the profile has no
                    // locations.
                    GameManager.Player.Contry = InfoPlayerPayload.PlayerProfile.Locations[0].CountryCode.ToString();
                }
                else
                {
                    GameManager.Player.Contry = "TR";
                }
            }
            catch
            {
                Debug.Log("Error in update data player");
            }

        }
    }
    /// <summary>
    /// Each key is read with the Dictionary indexer, so a missing key throws KeyNotFoundException.
    /// </summary>
    public void GetGloablDataFromPlayFab(Dictionary<string, string> result)
    {
        if (result!=null)
        {
            SettingGame.AdsMain = result["AdsMain"];
            SettingGame.VoteButton = result["VoteButton"];
            SettingGame.WinnerP = result["WinnerP"];
            SettingGame.LoserP = result["LoserP"];
        }
    }
    public void SetUserNamePlayer(string username)
    {
        UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest();
        request.DisplayName = username;
        // On success the name is stored locally, "FirstRun" is written, and the name UI closes.
        PlayFabClientAPI.UpdateUserTitleDisplayName(request, (result) => {
            GameManager.Scurity.Writing("FirstRun", "1");
            GameManager.Scurity.Writing("PlayerName", result.DisplayName);
            GameManager.Player.NamePlayer = result.DisplayName;
            MainUIScript.instance.SetText();
            MainUIScript.instance.UserUI.gameObject.SetActive(false);
        }, (error) =>
        {
            // Every error shows the name-taken message, but only when the "Main" scene is active.
            if (SceneManager.GetActiveScene().name == "Main")
            {
                MainUIScript.instance.MessageBox.TextMessge.text = "There are user by this name  \n\r please write anther name";
                MainUIScript.instance.MessageBox.EnableCancelButton(false);
                MainUIScript.instance.MessageBox.TextOkButon.text = "Yes";
                MainUIScript.instance.MessageBox.TextCancleButton.text = "No";
                MainUIScript.instance.MessageBox.OkClicked = () =>
                {
                    MainUIScript.instance.MessageBox.gameObject.SetActive(false);
                };
                MainUIScript.instance.MessageBox.gameObject.SetActive(true);
            }
        });

    }
    /// <summary>
    /// Exact string match against each underscore-separated part: "1.0_1.1" accepts version "1.1"
    /// and rejects "1.2".
    /// </summary>
    public bool ChickVersion(string Value)
    {

        string[] arr = Value.Split('_');
        foreach (var val in arr)
        {
            if (val == Application.version)
            {
                return true;
            }
        }
        return false;
      
    }
    /// <summary>
    /// Yes clears every PlayerPrefs entry, then shows the policy UI and hides the settings UI; no
    /// PlayFab call is made here.
    /// </summary>
    public void DeleteAccount()
    {
        MainUIScript.instance.MessageBox.TextMessge.text = "Do you want really to withdraw \n\r your consent";
        MainUIScript.instance.MessageBox.EnableCancelButton(true);
        MainUIScript.instance.MessageBox.TextOkButon.text = "Yes";
        MainUIScript.instance.MessageBox.TextCancleButton.text = "No";
        MainUIScript.instance.MessageBox.OkClicked = () =>
        {
            PlayerPrefs.DeleteAll();
            MainUIScript.instance.MessageBox.gameObject.SetActive(false);
            SettingUI.instance.PolicyUI.gameObject.SetActive(true);
            SettingUI.instance.gameObject.SetActive(false);
        };
        MainUIScript.instance.MessageBox.CancelClicked = () =>
        {
            MainUIScript.instance.MessageBox.gameObject.SetActive(false);
        };
        MainUIScript.instance.MessageBox.gameObject.SetActive(true);
    }
    /// <summary>
    /// Sets the display name to the given value; success does nothing more, and failure is only
    /// logged.
    /// </summary>
    public void DeleteUserNamePlayer(string username)
    {
        UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest();
        request.DisplayName = username;
        PlayFabClientAPI.UpdateUserTitleDisplayName(request, (result) => {
           
        }, (error) =>
        {
            Debug.Log("Field to insert your name .");
        });

    }
    /// <summary>
    /// Holds title-data strings. WinnerP and LoserP are parsed as integers in
    /// InGameUIScript.Result, and VoteButton is opened as a URL by OnUpdate.
    /// </summary>
    public class Setting
    {
        public string VoteButton;
        public string AdsMain;
        public string WinnerP;
        public string LoserP;
    }
}
