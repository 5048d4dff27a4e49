/*
 * In the Game scene, starts the Photon connection through SyncPlayers, but only once a PlayerName
 * is stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MultiPlayerUIScript : MonoBehaviour
{

    #region Script
    public SyncPlayers Synchronization;
    #endregion

    void Start()
    {

        if (SceneManager.GetActiveScene().name == MetaData.ConstVariable.Scenes.GameSceane)
            if (PlayerPrefs.HasKey("PlayerName"))
                Synchronization.StartConnection();
    }


}
