/*
 * Two-button dialog that callers reuse: they set the texts and the OkClicked and CancelClicked
 * delegates, then activate it. Each click plays the button sound and then runs the matching
 * delegate if one is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageUI : MonoBehaviour
{
    public Text TextMessge;
    public Text TextOkButon;
    public Text TextCancleButton;
    public Button ButtonOk;
    public Button ButtonCancle;
    public GameManager.Callback OkClicked;
    public GameManager.Callback CancelClicked;


    private void Start()
    {
        ButtonOk.onClick.AddListener(OkButton_OnClick);
        ButtonCancle.onClick.AddListener(CancelButton_OnClick);
    }

    /// <summary>
    /// Shows both buttons again when the dialog hides, so a button one caller hid is visible for
    /// the next caller.
    /// </summary>
    private void OnDisable()
    {
        EnableOkButton();
        EnableCancelButton();
    }
    public void EnableOkButton(bool enable = true)
    {
        ButtonOk.gameObject.SetActive(enable);
    }

    public void EnableCancelButton(bool enable = true)
    {
        ButtonCancle.gameObject.SetActive(enable);
    }
    public void OkButton_OnClick()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();
        if (OkClicked != null)
            OkClicked();
    }
    public void CancelButton_OnClick()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();
        if (CancelClicked != null)
            CancelClicked();
    }
}
