/*
 * Wires two buttons. Link opens URL. PrivacyBtn hides this panel and, in the Main scene, shows
 * MainUIScript's user UI; in any other scene it stores "1" under the PrivcyPolicy PlayerPrefs key
 * and calls InitializerManager's Initializer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PrivacyPolicyUI : MonoBehaviour
{
    #region String
    public string URL;
    #endregion

    #region ButtonContols

    public Button PrivacyBtn, Link;

    #endregion
    void Start()
    {

        Link.onClick.AddListener(() => { Application.OpenURL(URL); });
        PrivacyBtn.onClick.AddListener(()
                               =>
        {

            if (SceneManager.GetActiveScene().name == MetaData.ConstVariable.Scenes.MainScene)
            {
                MainUIScript.instance.UserUI.gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                PlayerPrefs.SetString(MetaData.ConstVariable.FilesSetting.PrivcyPolicy, "1");
                InitializerManager.instance.Initializer();
                gameObject.SetActive(false);
            }
        });

    }
}
