using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives through every scene. Runs start-up: consent, sign-in and loading, then the Main scene.
/// </summary>
public class InitializerManager : MonoBehaviour
{
    public static InitializerManager instance;
    public GameObject Container;
    public MessageUI Message;
    public PrivacyPolicyUI PolicyUI;
    public bool UsePhotonOnceCozBug;
    float amount;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private void Start()
    {
        // Consent given on an earlier run starts at once; otherwise the policy panel asks first.
        if (PlayerPrefs.HasKey(MetaData.ConstVariable.FilesSetting.PrivcyPolicy))
        {
            Initializer();
        }
        else
        {
            PolicyUI.gameObject.SetActive(true);
        }
    }

    public void Initializer()
    {
        Container.SetActive(true);
        QuabeLorAPIServer.instance.LoginServer();
    }

    /// <summary>
    /// Shows the loading progress; once it is full the Main scene loads.
    /// </summary>
    public void FullAmountLoading(float value)
    {
        amount = System.Math.Max(amount, value);
        Container.GetComponent<Text>().text = string.Format("Loading {0}%", System.Math.Round(amount * 100));
        if (amount >= 1)
        {
            SceneManager.LoadScene(MetaData.ConstVariable.Scenes.MainScene);
        }
    }
}
