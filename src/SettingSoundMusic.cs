/// <summary>The sound and music volumes that the sound settings set and the sounds play at.</summary>
public static class SettingSoundMusic
{
    public static float volumSound = 1, volumSoundMax = 1, volumMusic = 1;
}
