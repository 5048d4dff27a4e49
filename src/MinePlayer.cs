using System;

/// <summary>
/// The local player's data: name, league points and country code.
/// </summary>
[Serializable]
public class MinePlayer
{
    public string NamePlayer;
    public int LegaResult;
    public string Contry;
}
