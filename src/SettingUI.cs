/*
 * Runs the settings panel: Start wires the close, mute toggle, volume step and delete-account
 * buttons, then draws the volume bar from the sound manager's current level. Each volume step goes
 * through SoundManager.Volume, which applies and saves the level, and then redraws the bar so its
 * lit segments match VolumeSound. The mute toggle flips mute based on
 * GameManager.instance.SoundGame, not on the toggle's new value. Awake publishes the component as
 * a static instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using DG.Tweening;

public class SettingUI : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; a SettingUI that wakes later replaces the earlier one.
    /// </summary>
    public static SettingUI instance;
    public Button CloseButton, DeleteAccount;
    public GameObject SoundPanel;
    public Toggle SoundChecking;
    /// <summary>
    /// Bar segments in order; segment i is shown when i is below VolumeSound.
    /// </summary>
    public List<Image> ValueVolumSound;
    public Button SoundPlusBtn, SoundMinusBtn, SaveBtn, LoadBtn;
    public PrivacyPolicyUI PolicyUI;

    void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        CloseButton.onClick.AddListener(delegate
        {
            gameObject.SetActive(false);
        });
        SoundChecking.onValueChanged.AddListener(delegate
        {
            SoundMute();
        });
        SoundPlusBtn.onClick.AddListener(ValumePlus);
        SoundMinusBtn.onClick.AddListener(ValumeMinus);
        DeleteAccount.onClick.AddListener(delegate
        {
            QuabeLorAPIServer.instance.DeleteAccount();
        });
        // Draws the bar from whatever level the sound manager holds when this Start runs.
        SetVolume();
    }

    /// <summary>
    /// Hides every segment, then shows the first VolumeSound of them; for example, level 4 shows
    /// segments 0 to 3.
    /// </summary>
    void SetVolume()
    {
        for (int i = 0; i < ValueVolumSound.Count; i++)
        {
            ValueVolumSound[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < GameManager.instance.SoundManager.VolumeSound; i++)
        {
            ValueVolumSound[i].gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Opens the sound panel and sets the toggle from the game's stored sound state.
    /// </summary>
    private void Sounds()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();
        SoundPanel.SetActive(true);
        if (GameManager.instance.SoundGame == MetaData.Sound.Enable) SoundChecking.isOn = true;
        else SoundChecking.isOn = false;
    }

    private void ValumePlus()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();
        // Caps the level at 10, the size of SoundManager's volume table; at the cap the else
        // branch re-applies 10, so the saved value and the bar still refresh.
        if (GameManager.instance.SoundManager.VolumeSound < 10)
        {
            GameManager.instance.SoundManager.VolumeSound++;
            GameManager.instance.SoundManager.Volume(GameManager.instance.SoundManager.VolumeSound);
            SetVolume();
        }
        else
        {
            GameManager.instance.SoundManager.VolumeSound = 10;
            GameManager.instance.SoundManager.Volume(GameManager.instance.SoundManager.VolumeSound);
            SetVolume();
        }

    }
    private void ValumeMinus()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();
        // Keeps the level at 1 or above; level 2 steps down to 1, and level 1 stays at 1.
        if (GameManager.instance.SoundManager.VolumeSound > 1)
        {
            GameManager.instance.SoundManager.VolumeSound--;
            GameManager.instance.SoundManager.Volume(GameManager.instance.SoundManager.VolumeSound);
            SetVolume();
        }
        else
        {
            GameManager.instance.SoundManager.VolumeSound = 1;
            GameManager.instance.SoundManager.Volume(GameManager.instance.SoundManager.VolumeSound);
            SetVolume();
        }

    }
    private void SoundMute()
    {
        GameManager.instance.SoundManager.ButtonSound.Play();
        // Chooses from the game's current sound state rather than from the toggle: enabled becomes
        // muted with the toggle off, and anything else becomes unmuted with the toggle on.
        if (GameManager.instance.SoundGame == MetaData.Sound.Enable)
        {
            SoundChecking.isOn = false;
            GameManager.instance.SoundManager.Mute(true);
        }
        else
        {
            SoundChecking.isOn = true;
            GameManager.instance.SoundManager.Mute(false);
        }

    }


}
