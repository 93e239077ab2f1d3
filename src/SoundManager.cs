/*
 * Keeps one audio manager alive across scenes: the first instance to wake becomes the static
 * singleton and is kept with DontDestroyOnLoad, and later copies destroy themselves. Music and
 * effects each play through their own AudioSource, so each source holds one clip at a time.
 * PlayMusic and PlaySound select clips by the integer ids in SoundID. The toggles switch the
 * stored volumes between 0 and 1, and later calls reuse those volumes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
    public static SoundManager soundManager;
    public AudioClip mainMenuMusic, gamePlayMusic,cutSceneMusic;
    public AudioClip buttonSound, levelCompleteSound, levelFailSound,chainBreakSound,chainedSound, deathSound;
    public AudioSource musicAudioSource, soundAudioSource;
    float musicVol, soundVol;
    private bool isMusicON, isSoundON;

    /// <summary>
    /// Ids for PlayMusic and PlaySound, from their switches. No typing clip: TextTypingEffect is an
    /// id PlaySound passes over.
    /// </summary>
    public static class SoundID
    {
        public const int CarRaceBgMusic = 1, CutSceneBgMusic = 2;
        public const int ButtonClickEffect = 0, LevelFailedSound = 1, LevelCompletedSound = 2, VehicleCrash = 3, ChainCrash = 4, TextTypingEffect = 6;
    }

    /// <summary>
    /// A private constructor stops other classes from calling new; instances come only from
    /// components in scenes.
    /// </summary>
    private SoundManager()
    {
    }

    public static SoundManager Instance
    {
        get
        {
            // Instance stays null until some SoundManager has run Awake.
            return soundManager;
        }
    }

    void Awake()
    {
        // A copy created by reloading a scene finds the instance already set and destroys its own
        // object.
        if (soundManager == null)
        {
            soundManager = this;
        }
        else if(soundManager!=this)
        {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Start runs once, on the surviving instance, so the toggles last for the session but are not
    /// saved between launches.
    /// </summary>
    void Start()
    {
        musicVol = 1;
        soundVol = 1;
        isMusicON = true;
        isSoundON = true;
        PlayMusic(0);
    }

    

    public void PlayMusic(int musicID)
    {
        // An unknown id keeps the previous clip and still calls Play, which restarts it. Each case
        // unmutes, which undoes the mute set by PlaySound ids 1 and 2.
        switch (musicID)
        {
            case 0:
                musicAudioSource.clip = mainMenuMusic;
                musicAudioSource.mute = false;
                musicAudioSource.volume = musicVol;        
                break;
            case 1:
                musicAudioSource.clip = gamePlayMusic;
                musicAudioSource.mute = false;
                musicAudioSource.volume = musicVol;
                break;
            case 2:
                musicAudioSource.clip = cutSceneMusic;
                musicAudioSource.mute = false;
                musicAudioSource.volume = musicVol;
                break;
        }
        musicAudioSource.Play();
    }

    public void PlaySound(int soundID)
    {
        // Ids 1 and 2 mute the music so that the fail or complete sound plays alone; the music
        // stays muted until the next PlayMusic call.
        switch (soundID)
        {
            case 0:
                StartCoroutine(PlaySoundWithDelay(buttonSound, 0, 1f, soundVol));
                break;
            case 1:
                musicAudioSource.mute = true;
                StartCoroutine(PlaySoundWithDelay(levelFailSound, 0, 1f, soundVol));
                break;
            case 2:
                musicAudioSource.mute = true;
                StartCoroutine(PlaySoundWithDelay(levelCompleteSound, 0, 1f, soundVol));
                break;
            case 3:
                StartCoroutine(PlaySoundWithDelay(chainBreakSound, 0, 1f, soundVol));
                break;
            case 4:
                StartCoroutine(PlaySoundWithDelay(chainedSound, 0, 1f, soundVol));
                break;
            case 5:
                StartCoroutine(PlaySoundWithDelay(deathSound, 0, 1f, soundVol));
                break;

        }
    }

    /// <summary>
    /// All effects share soundAudioSource, so a new effect cuts off any effect still playing.
    /// </summary>
    IEnumerator PlaySoundWithDelay(AudioClip pAudioClip, float delay, float pitch, float vol)
    {
        yield return new WaitForSeconds(delay);
        soundAudioSource.clip = pAudioClip;
        soundAudioSource.pitch = pitch;
        soundAudioSource.volume = vol;
        soundAudioSource.Play();
    }

    /// <summary>
    /// Returns the new state as 0 or 1. Later PlayMusic calls reuse musicVol, so the music stays
    /// muted across track changes.
    /// </summary>
    public int ToggleMusicVolum()
    {
        if(musicVol>0f)
        {
            musicVol = 0f;
            isMusicON = false;
            musicAudioSource.volume = musicVol;
            return (int)musicVol;
        }
        else
        {
            musicVol = 1f;
            isMusicON = true;
            musicAudioSource.volume = musicVol;
            return 1;
        }
    }

    /// <summary>
    /// The new volume applies at once and is also passed to every later effect.
    /// </summary>
    public int ToggleSoundVolum()
    {
        if(soundVol>0f)
        {
            soundVol = 0f;
            isSoundON = false;
        }
        else
        {
            soundVol = 1f;
            isSoundON = true;
        }
        soundAudioSource.volume = soundVol;
        return (int)soundVol;
    }

    public bool isSoundOnOff()
    {
        return isSoundON;
    }

    public bool isMusicOnOff()
    {
        return isMusicON;
    }


}
