/*
 * PlaySound and PlayMusic check the saved setting, look up the clip by name in GetClip, and play
 * it on their own source. The first SoundManager survives scene loads, and a later duplicate is
 * destroyed by the Singleton Awake. The On and Off methods only store the settings, except
 * MusicOff, which also stops the current music.
 */
using System.Collections.Generic;
using Rooster;
using UnityEngine;

/// <summary>
/// Plays the clips set in the inspector by name, kept across scenes; sound and music settings are saved, on by default.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public List<AudioClip> clips;
    public AudioSource sound;
    public AudioSource music;

    public bool IsSoundOn => PlayerPrefs.GetInt("sound", 1) == 1;
    public bool IsMusicOn => PlayerPrefs.GetInt("music", 1) == 1;

    public override void Awake()
    {
        // base.Awake runs first, so a duplicate's object is already marked for destruction when
        // DontDestroyOnLoad is called.
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }

    public void PlaySound(string name)
    {
        // With sound off, GetClip isn't called, so no missing-clip warning is logged.
        AudioClip clip = IsSoundOn ? GetClip(name) : null;
        if (clip != null)
        {
            // PlayOneShot lets effects overlap on one source without changing its clip.
            sound.PlayOneShot(clip);
        }
    }

    public void PlayMusic(string name, bool loop = true)
    {
        // With music off, nothing starts; MusicOff has already stopped the last track.
        AudioClip clip = IsMusicOn ? GetClip(name) : null;
        if (clip != null)
        {
            music.clip = clip;
            music.loop = loop;
            music.Play();
        }
    }

    public void StopAllMusic()
    {
        music.Stop();
    }

    public void SoundOn()
    {
        PlayerPrefs.SetInt("sound", 1);
    }

    public void SoundOff()
    {
        PlayerPrefs.SetInt("sound", 0);
    }

    public void MusicOn()
    {
        // Doesn't restart music; a later PlayMusic call does.
        PlayerPrefs.SetInt("music", 1);
    }

    public void MusicOff()
    {
        PlayerPrefs.SetInt("music", 0);
        StopAllMusic();
    }

    AudioClip GetClip(string name)
    {
        // The first clip whose name matches exactly, or null with a warning.
        AudioClip clip = clips.Find(c => c.name == name);
        if (clip == null)
        {
            Debug.LogWarning("No clip named " + name);
        }
        return clip;
    }
}
