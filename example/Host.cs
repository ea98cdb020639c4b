using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part of the start: builds the objects a scene would hold, fills their serialized fields
/// as the engine's loader does, then activates them so that Awake runs.
/// </summary>
public static class Host
{
    public static T Place<T> (string name, Dictionary<string, object> fields = null) where T : Component
    {
        GameObject obj = new GameObject(name);
        obj.SetActive(false);
        T component = obj.AddComponent<T>();
        foreach (KeyValuePair<string, object> field in fields ?? new Dictionary<string, object>())
        {
            typeof(T).GetField(field.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, field.Value);
        }
        obj.SetActive(true);
        return component;
    }

    /// <summary>
    /// A SoundManager loading BGM "title" and "stage" and SFX "jump" and "hit" from Resources/Sound.
    /// </summary>
    public static SoundManager PlaceSoundManager ()
    {
        return Place<SoundManager>("SoundManager", new Dictionary<string, object>
        {
            ["loadingBGMSoundInfos"] = Sounds("title", "stage"),
            ["loadingSFXSoundInfos"] = Sounds("jump", "hit"),
        });
    }

    /// <summary>
    /// A spike board whose body has a Collider2D and whose particle group holds three pieces.
    /// </summary>
    public static SpikeBoard PlaceSpikeBoard ()
    {
        GameObject body = new GameObject("obj");
        body.AddComponent<Collider2D>();
        Transform particle = new GameObject("particle").transform;
        foreach (Vector3 position in new[] { new Vector3(1, 2, 0), new Vector3(-2, 1, 0), new Vector3(0, 0, 0) })
        {
            GameObject piece = new GameObject("piece");
            piece.AddComponent<SpriteRenderer>();
            piece.transform.SetParent(particle);
            piece.transform.localPosition = position;
        }
        return Place<SpikeBoard>("SpikeBoard", new Dictionary<string, object>
        {
            ["obj"] = body,
            ["effect"] = new GameObject("effect"),
            ["particle"] = particle,
        });
    }

    private static List<LoadingSoundInfo> Sounds (params string[] keys)
    {
        return keys.Select(key => new LoadingSoundInfo { key = key, directory = "Sound/" + key }).ToList();
    }
}
