using UnityEngine;

/// <summary>
/// Lives through every scene. Holds the sound manager, the sound state, the local player's data
/// and the local store.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    public static MinePlayer Player = new MinePlayer();
    public static ScurityCore Scurity = new ScurityCore();

    public SoundManager SoundManager;
    public MetaData.Sound SoundGame;

    public delegate void Callback();

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
