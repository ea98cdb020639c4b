using System;

/// <summary>
/// One clip for SoundManager to load at start: the key it is played by and its path under Resources.
/// </summary>
[Serializable]
public class LoadingSoundInfo
{
    public string key;
    public string directory;
}
