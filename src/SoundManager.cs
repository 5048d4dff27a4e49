/*
 * Holds the game's audio sources and applies one mute flag and one level from 1 to 10 to all of
 * them. Start gathers the five sources into AllSound, builds ten volumes from 0.1 to 1.0, restores
 * the saved mute state and level through GameManager.Scurity, and applies both. Volume and Mute
 * save each change as they apply it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public List<float> value;

    public AudioSource MainSound, ButtonSound, Gun1, Gun2, InGame;
    public List<AudioSource> AllSound = new List<AudioSource>();
	/// <summary>
	/// Level 2, which gives volume 0.2, stays in use when no saved level exists.
	/// </summary>
	public int VolumeSound = 2;
	void Start()
	{
		AllSound.Add(MainSound);
		AllSound.Add(ButtonSound);
		AllSound.Add(Gun1);
		AllSound.Add(Gun2);
		AllSound.Add(InGame);
		value = new List<float>();
		for (int i = 1; i <= 10; i++)
		{
			value.Add((float)i / 10);
		}

		if (GameManager.Scurity.ChickingWithTrueValue("SoundFile"))
		{
			GameManager.instance.SoundGame = MetaData.Sound.Enable;
			Mute(false);
		}
		else
		{
			GameManager.instance.SoundGame = MetaData.Sound.Disable;
			Mute(true);
		}

		if (PlayerPrefs.HasKey("VolumeSound"))
		{
			VolumeSound = int.Parse(GameManager.Scurity.Reading("VolumeSound"));
		}
		Volume(VolumeSound);


	}
	public void Volume(int Value)
	{
		foreach (AudioSource A in AllSound)
		{
			if (Value > 0)
			{
				// Level n maps to value[n-1], so level 3 gives 0.3; a level of zero or below falls
				// back to 0.1.
				A.volume = value[Value - 1];
			}
			else
			{
				A.volume = value[0];
			}
		}
		VolumeSound = Value;
		GameManager.Scurity.Writing("VolumeSound", VolumeSound.ToString());
	}
	public void Mute(bool isMute)
	{
		foreach (AudioSource A in AllSound)
		{
			A.mute = isMute;
		}
		if (isMute)
		{
			GameManager.Scurity.DisableChicking("SoundFile");
			GameManager.instance.SoundGame = MetaData.Sound.Disable;
		}
		else
		{
			GameManager.Scurity.EnableChicking("SoundFile");
			GameManager.instance.SoundGame = MetaData.Sound.Enable;
		}
	}
	public void StopSound()
	{
		foreach (AudioSource A in AllSound)
		{
			A.Stop();
		}
	}

}
