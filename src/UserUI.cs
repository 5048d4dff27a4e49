/*
 * Edits the player's name: on each enable it fills the field from GameManager.Player, and Save
 * either sends a name of three or more characters to the server or shows a one-button message box.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class UserUI : MonoBehaviour
{
    public InputField Username;
    public Button SaveButton;
    void Start()
    {
        SaveButton.onClick.AddListener(SaveButton_Onclick);
    }

    private void OnEnable()
    {
        GetInformationResult();
    }

    public void GetInformationResult()
    {
        // An empty stored name leaves the field's current text in place.
        if (GameManager.Player.NamePlayer != string.Empty)
        {
            Username.text = GameManager.Player.NamePlayer;
        }
    }

    private void SaveButton_Onclick()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();

        // A length over 2 means three or more characters; shorter names send nothing.
        if (Username.text.Length > 2)
        {
            QuabeLorAPIServer.instance.SetUserNamePlayer(Username.text);
        }
        else
        {
            MainUIScript.instance.MessageBox.TextMessge.text = "Your name should to be more than 3 later";
            MainUIScript.instance.MessageBox.EnableCancelButton(false);
            MainUIScript.instance.MessageBox.TextOkButon.text = "Ok";
            // Ok only hides the message box.
            MainUIScript.instance.MessageBox.OkClicked = delegate ()
            {
                MainUIScript.instance.MessageBox.gameObject.SetActive(false);
            };
            MainUIScript.instance.MessageBox.gameObject.SetActive(true);
        }
    }
}
