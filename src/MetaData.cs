/*
 * String keys and enums shared across the game: names for PlayFab title and player data,
 * PlayerPrefs setting keys, scene names and Photon RPC method names, plus enums for startup stage,
 * sound state, player slot, weapon and AI stance. Nothing here holds state. Other scripts read
 * these constants so that a key written in one place is read with the same text elsewhere.
 */
using PlayFab.ClientModels;
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MetaData
{
    #region Clases
    public class ConstVariable
    {
        public static class PlayFab
        {
            public const string TitleId = "YOUR_PLAYFAB_TITLE_ID";
            public const string VoteButton = "VoteButton";
            public const string AdsMain = "AdsMain";
            public const string WinnerP = "WinnerP";
            public const string LoserP = "LoserP";
            public const string Version = "Version";
        }
        /// <summary>
        /// Key names for per-player data. PlayerName's value matches the literal "PlayerName" that
        /// MultiPlayerUIScript and SyncPlayers pass to PlayerPrefs directly, so editing the value
        /// here leaves those reads unchanged.
        /// </summary>
        public static class PlayFabPlayer
        {
            public const string GO = "GO";
            public const string PlayId = "PlayId";
            //Display
            public const string PlayerName = "PlayerName";
            public const string Gold = "Gold";
            public const string IncreaseGold = "IncreaseGold";
            public const string IncreaseJewelery = "IncreaseJewelery";
            public const string Life = "Life";
            public const string XP = "XP";
            public const string CreateGroup = "CreateGroup";
            public const string Keys = "Keys"; //وجود کلید جدید
                                               //Device
            public const string DeviceLangauge = "DeviceLangauge";
            public const string DeviceSystem = "DeviceSystem";
            public const string DeviceName = "DeviceName";
            public const string DeviceModel = "DeviceModel";
            public const string BundleVersion = "BundleVersion";
            //Analysis 
            public const string LegaResult = "LegaResult";
            public const string Reporter = "Reporter";
            public const string Gender = "Gender";
            public const string Grops = "Grops";
            public const string EventGift = "EventGift";
            public const string Guest = "Guest";
            public const string Status = "Status";
            public const string Country = "Country";

        }
        /// <summary>
        /// Setting key names. PrivcyPolicy is the PlayerPrefs key that PrivacyPolicyUI sets to "1"
        /// when its button is pressed outside the Main scene.
        /// </summary>
        public static class FilesSetting
        {

            public const string FirstRun = "FirstRun";
            public const string RateUs = "RateUs";
            public const string SoundFile = "SoundFile";
            public const string VolumeSound = "VolumeSound";
            public const string ControlsFile = "ControlFile";
            public const string FaceFile = "FaceFile";
            public const string INSTALLATION = "INSTALLATION";
            public const string Language = "Language";
            public const string PrivcyPolicy = "PrivcyPolicy";
        }
        /// <summary>
        /// These are compared against SceneManager.GetActiveScene().name, so each value must match
        /// the scene's name in the build exactly, not the constant's identifier; for example
        /// MainScene is "Main" and LevelScene is "XP".
        /// </summary>
        public static class Scenes
        {
            public const string Entry = "Entry";
            public const string MainScene = "Main";
            public const string LevelScene = "XP";
            public const string GameSceane = "Game";
            public const string GameSceaneAI = "GameAI";
            public const string SyncScean = "SyncScean";

            public const string OnlineScean = "OnlineScean";
        }
        /// <summary>
        /// Photon dispatches RPCs by method name, so each value must equal the name of a [PunRPC]
        /// method, as RPC_Shot, RPC_HitValue, RPC_LoadGameOthers and RPC_StartInstance do in
        /// PlayerScript and SyncPlayers.
        /// </summary>
        public const string RPC_LoadGameOthers = "RPC_LoadGameOthers";

        public const string RPC_StartInstance = "RPC_StartInstance";
        public const string RPC_Shot = "RPC_Shot";
        public const string RPC_HitValue = "RPC_HitValue";
        public const string RPC_Color = "RPC_Color";



    }
    #endregion

    #region Enum
    public enum InitEnum
    {
        None,
        ConnectionByServer,
        Prepare,
        DataFileSaves,
        WorldLoaded,
        DataPlayerFromDivice,
        Ready,
        NeverComplete
    }
    public enum Sound
    {
        Enable,
        Disable
    }
    public enum Players
    {
        None, Player1, Player2
    }
    /// <summary>
    /// PlayerScript sends (int)Arms in RPC_Shot and casts it back on receipt, so the order None=0,
    /// KAR98=1, AK47=2 must be the same on every client.
    /// </summary>
    public enum Arms
    {
        None, KAR98, AK47
    }
    public enum StatusAI
    {
        Attack, Defense
    }
    #endregion
}
