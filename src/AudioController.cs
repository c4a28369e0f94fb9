/*
 * Plays looping sounds, one AudioSource per AUDIO_NAME; playSound applies GameData's switches and
 * volumes before the shared play path sets volume and pitch.
 */
using UnityEngine;

//声音控制: one looping AudioSource for each AUDIO_NAME
public static class AudioController
{
    public static AudioSource[] sources = { new AudioSource { loop = true }, new AudioSource { loop = true }, new AudioSource { loop = true } };

    //按设置的音量播放, 静音时不播放
    public static void playSound(AUDIO_NAME name)
    {
        bool music = name == AUDIO_NAME.Music_Menu;
        // Music_Menu follows the music switch and volume, other names the sound ones; with the
        // switch off, the call does nothing.
        if (music ? GameData.isMusicing : GameData.isSounding)
        {
            playSoundVolume(name, music ? GameData.musicVolume : GameData.soundVolume);
        }
    }

    public static void playSoundVolume(AUDIO_NAME name, float volume)
    {
        playSoundVolumeAndPitch(name, volume, 1.0f);
    }

    public static void playSoundVolumeAndPitch(AUDIO_NAME name, float volume, float pitch)
    {
        AudioSource source = sources[(int)name];
        source.volume = volume;
        source.pitch = pitch;
        // A source that is already playing just takes the new volume and pitch without restarting.
        if (!source.isPlaying)
        {
            source.Play();
        }
    }

    public static void stopSound(AUDIO_NAME name)
    {
        sources[(int)name].Stop();
    }

    //音乐音量改变后, 菜单音乐按新音量播放
    public static void SetMusicVolume()
    {
        playSound(AUDIO_NAME.Music_Menu);
    }
}
