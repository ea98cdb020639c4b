using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scene, PlayerPrefs and ScriptManager.scriptContainer are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SoundManagerTests : IDisposable
{
    public SoundManagerTests ()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Takes every SoundManager out of the scene, as a scene change would.
    /// </summary>
    public void Dispose ()
    {
        // FindObjectOfType skips inactive objects, so deactivating each manager ends the loop
        // while the objects stay in the scene list.
        while (SoundManager.FindObjectOfType<SoundManager>() is SoundManager sound)
            sound.gameObject.SetActive(false);
        // Clearing the private static _instance by reflection stops Instance from returning a
        // deactivated manager.
        typeof(Singleton<SoundManager>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    [Fact]
    public void MusicPlaysLoopedByKeyAndFollowsSettings ()
    {
        SoundManager sound = Host.PlaceSoundManager();
        sound.PlayBGM("title");
        sound.PlayBGM("stage");
        sound.PlayBGM("nope");
        // GetComponent returns the first AudioSource added to the object.
        AudioSource title = sound.GetComponent<AudioSource>();

        Assert.True(sound.IsPlayBGM("title") && sound.IsPlayBGM("stage") && title.loop);
        // A key with no loaded clip leaves nothing playing.
        Assert.False(sound.IsPlayBGM("nope"));

        sound.SetBGMOnOff(false);
        sound.SetAllBGMVolume(0.3f);
        Assert.True(title.mute);
        Assert.Equal(0, PlayerPrefs.GetInt("BGM"));
        Assert.Equal(0.3f, title.volume);

        sound.PauseBGM("title");
        sound.StopBGM("stage");
        Assert.False(sound.IsPlayBGM("title") || sound.IsPlayBGM("stage"));
    }

    [Fact]
    public void EffectsPlayOnceByKeyAndNewPlayersTakeTheSettings ()
    {
        SoundManager sound = Host.PlaceSoundManager();
        sound.SetSFXOnOff(false);
        sound.SetAllSFXVolume(0.3f);
        sound.PlaySFX("jump");
        AudioSource jump = sound.GetComponent<AudioSource>();

        // A muted, quieter effect still counts as playing.
        Assert.True(sound.IsPlaySFX("jump"));
        Assert.False(jump.loop);
        Assert.True(jump.mute);
        Assert.Equal(0.3f, jump.volume);

        sound.PauseSFX("jump");
        Assert.False(sound.IsPlaySFX("jump"));
        // The second argument asks for a looping effect.
        sound.PlaySFX("jump", true);
        Assert.True(sound.IsPlaySFX("jump") && jump.loop);
        sound.StopSFX("jump");
        Assert.False(sound.IsPlaySFX("jump"));

        sound.PlaySFX("nope");
        Assert.False(sound.IsPlaySFX("nope"));
    }

    [Fact]
    public void SavedSettingsApplyAtAwake ()
    {
        // The setting is saved before placing, so it is already there when Awake runs.
        PlayerPrefs.SetInt("SFX", 0);
        SoundManager sound = Host.PlaceSoundManager();
        sound.PlaySFX("jump");

        Assert.True(sound.GetComponent<AudioSource>().mute);
        Assert.Equal(0, PlayerPrefs.GetInt("SFX"));
        // BGM was never saved, yet it reads 1 after start.
        Assert.Equal(1, PlayerPrefs.GetInt("BGM"));
    }

    [Fact]
    public void InstanceFindsTheSceneOneElseCreatesOne ()
    {
        SoundManager placed = Host.PlaceSoundManager();
        Assert.Same(placed, SoundManager.Instance);
        // Dispose stands in for a scene change, and the cleared prefs let HasKey show that the
        // newly created manager wrote its own settings.
        Dispose();
        PlayerPrefs.DeleteAll();

        SoundManager created = SoundManager.Instance;
        Assert.NotSame(placed, created);
        Assert.Equal("SoundManager", created.gameObject.name);
        Assert.True(PlayerPrefs.HasKey("SFX"));
    }
}
