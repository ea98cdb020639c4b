/*
 * Plays background music and sound effects by string key, with one AudioSource per key that is
 * added to this object on first play. Awake restores the on/off switches from the PlayerPrefs keys
 * "SFX" and "BGM", treating a missing key as on. It then loads each listed clip into the clip
 * dictionaries, and Play calls work only for keys loaded there. Newly created players take their
 * mute state from the stored switches and their volume from the stored volume fields. Pause, stop
 * and query calls do nothing, or return false, for keys that were never played.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : Singleton<SoundManager>
{
    [Range(0.0f, 1.0f)]
    [SerializeField]
    private float bgmVolume = 1;

    /// <summary>
    /// Later SFX players take this volume when they are created, and SetAllSFXVolume also pushes it
    /// to existing players.
    /// </summary>
    [Range(0.0f, 1.0f)]
    [SerializeField]
    private float sfxVolume = 1;

    // 로딩 리스트 추가용
    // < 경로명 >
    [SerializeField]
    private List<LoadingSoundInfo> loadingBGMSoundInfos = new List<LoadingSoundInfo>();
    [SerializeField]
    private List<LoadingSoundInfo> loadingSFXSoundInfos = new List<LoadingSoundInfo>();

    // 연결된 플레이어
    private Dictionary<string, AudioSource> sfxPlayerContainer = new Dictionary<string, AudioSource>();
    /// <summary>
    /// Each key has at most one player per kind, so replaying a key restarts its own source instead
    /// of layering a second copy.
    /// </summary>
    private Dictionary<string, AudioSource> bgmPlayerContainer = new Dictionary<string, AudioSource>();

    // 로딩된 오디오
    // < 경로명 , 오디오파일 >
    private Dictionary<string, AudioClip> sfxContainer = new Dictionary<string, AudioClip>();
    private Dictionary<string, AudioClip> bgmContainer = new Dictionary<string, AudioClip>();

    protected override void Awake ()
    {
        base.Awake ();

        // Calling the setters also rewrites both PlayerPrefs keys, so they exist before any new
        // player reads them.
        if (PlayerPrefs.HasKey("SFX"))
        {
            if( PlayerPrefs.GetInt("SFX") == 1 )
                SetSFXOnOff(true);
            else
                SetSFXOnOff(false);
        }
        else
        {
            SetSFXOnOff(true);
        }

        if (PlayerPrefs.HasKey("BGM"))
        {
            if (PlayerPrefs.GetInt("BGM") == 1)
                SetBGMOnOff(true);
            else
                SetBGMOnOff(false);
        }
        else
        {
            SetBGMOnOff(true);
        }

        LoadSound ();
    }

    // * 로딩
    private void LoadSound ()
    {
        // bgm
        for (int i = 0; i < loadingBGMSoundInfos.Count; i++)
        {
            // Dictionary.Add throws on a repeated key, so each key may appear only once per list;
            // a bad path stores the null that Resources.Load returns.
            bgmContainer.Add(loadingBGMSoundInfos[i].key, Resources.Load<AudioClip> (loadingBGMSoundInfos[i].directory));
        }

        // sfx
        for (int i = 0; i < loadingSFXSoundInfos.Count; i++)
        {
            sfxContainer.Add(loadingSFXSoundInfos[i].key, Resources.Load<AudioClip> (loadingSFXSoundInfos[i].directory));
        }
    }

    // * SFX 사운드
    // 전체 on/off
    public void SetSFXOnOff (bool value)
    {
        // Saved first so that players created later start with the same mute state; the loop
        // updates existing ones.
        PlayerPrefs.SetInt("SFX", value ? 1 : 0);

        Dictionary<string, AudioSource>.Enumerator iter = sfxPlayerContainer.GetEnumerator ();
        while (iter.MoveNext ())
        {
            // Muting keeps clips playing silently, so switching back on makes them audible at
            // their current position.
            iter.Current.Value.mute = !value;
        }
    }

    // 실행
    public void PlaySFX (string key, bool isLoop = false)
    {
        AudioSource player = FindSFXPlayer (key);
        // Unity's bool conversion treats a destroyed AudioSource like null.
        if (player) // 존재할경우
        {
            if (sfxContainer.ContainsKey(key))
            {
                // Reassigns the key's clip and calls Play, so a second PlaySFX on a playing key
                // restarts that player.
                player.loop = isLoop;
                player.clip = sfxContainer[key];
                player.Play ();
            }
        }
        else if (sfxContainer.ContainsKey(key)) // 존재하지 않는 경우 && 오디오파일이 존재할경우
        {
            // The new source stays registered under the key, and nothing here removes it; a stored
            // switch other than exactly 1 starts it muted.
            player = gameObject.AddComponent<AudioSource>();
            sfxPlayerContainer.Add(key, player);

            // 볼륨
            player.volume = sfxVolume;

            // Mute
            player.mute = PlayerPrefs.GetInt("SFX") != 1;

            // 실행
            player.loop = isLoop;
            player.clip = sfxContainer [key];
            player.Play ();
        }
    }

    public bool IsPlaySFX(string key)
    {
        AudioSource player = FindSFXPlayer(key);
        if (player)
        {
            // Paused or stopped players report false.
            return player.isPlaying;
        }
        return false;
    }
    
    // 일시정지
    public void PauseSFX (string key)
    {
        AudioSource player = FindSFXPlayer (key);
        if (player)
        {
            player.Pause ();
        }
    }

    // 정지
    public void StopSFX (string key)
    {
        AudioSource player = FindSFXPlayer (key);
        if (player)
        {
            player.Stop ();
        }
    }

    // 찾기
    private AudioSource FindSFXPlayer (string key)
    {
        // A null result is how callers tell that a key has never been played.
        if (sfxPlayerContainer.ContainsKey (key))
        {
            return sfxPlayerContainer [key];
        }
        return null;
    }

    // 볼륨 조정
    public void SetAllSFXVolume(float volume)
    {
        // The value is not clamped, because the 0–1 Range only limits the inspector.
        sfxVolume = volume;
        
        Dictionary<string, AudioSource>.Enumerator iter = sfxPlayerContainer.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.volume = sfxVolume;
        }
    }

    // * BGM 사운드
    // 전체 on/off
    public void SetBGMOnOff (bool value)
    {
        // Mirrors SetSFXOnOff for the BGM key and players.
        PlayerPrefs.SetInt("BGM", value ? 1 : 0);

        Dictionary<string, AudioSource>.Enumerator iter = bgmPlayerContainer.GetEnumerator ();
        while (iter.MoveNext ())
        {
            iter.Current.Value.mute = !value;
        }
    }

    // 실행
    public void PlayBGM (string key, bool isLoop = true)
    {
        AudioSource player = FindBGMPlayer (key);
        if (player) // 존재할경우
        {
            // Several BGM keys can play at once, each on its own player, and starting one never
            // stops another.
            if (bgmContainer.ContainsKey(key))
            {
                player.clip = bgmContainer[key];
                player.loop = isLoop;
                player.Play();
            }
        }
        else if (bgmContainer.ContainsKey(key)) // 존재하지 않는 경우 && 오디오파일이 존재할경우
        {
            // Like SFX, the player is created once per key, but loop defaults to true here.
            player = gameObject.AddComponent<AudioSource>();
            bgmPlayerContainer.Add(key, player);

            // 플레이어 속성
            player.loop = isLoop;
            player.volume = bgmVolume;
            player.mute = PlayerPrefs.GetInt("BGM") != 1;

            player.clip = bgmContainer[key];
            player.Play();
        }
    }

    public bool IsPlayBGM(string key)
    {
        AudioSource player = FindBGMPlayer(key);
        if (player)
        {
            // False also covers players that were paused or stopped by PauseBGM or StopBGM.
            return player.isPlaying;
        }
        return false;
    }

    // 일시정지
    public void PauseBGM (string key)
    {
        AudioSource player = FindBGMPlayer (key);
        if (player)
        {
            player.Pause ();
        }
    }

    // 정지
    public void StopBGM (string key)
    {
        AudioSource player = FindBGMPlayer (key);
        if (player)
        {
            player.Stop ();
        }
    }

    private AudioSource FindBGMPlayer(string key)
    {
        if (bgmPlayerContainer.ContainsKey(key))
        {
            return bgmPlayerContainer[key];
        }
        return null;
    }

    // 볼륨 조정
    public void SetAllBGMVolume(float volume)
    {
        // Existing BGM players change immediately, and later ones read this stored value when they
        // are created.
        bgmVolume = volume;

        Dictionary<string, AudioSource>.Enumerator iter = bgmPlayerContainer.GetEnumerator();
        while (iter.MoveNext())
        {
            iter.Current.Value.volume = bgmVolume;
        }
    }
}
