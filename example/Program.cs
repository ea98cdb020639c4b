/*
 * Runs the game's scripts once outside Unity, in the order a scene would give them. It places the
 * board objects and the sound manager through Host, plays and switches sound, loads the dialogue
 * script and builds a new episode. Then it breaks the spike board and advances the tween clock by
 * hand, printing state after each part. Time moves only at DOTween.Step, so each printed position
 * and alpha matches exactly the seconds stepped so far.
 */
using System;
using DG.Tweening;
using UnityEngine;

// The scene, as Unity would load it before any script runs.
Host.PlaceSoundManager();
TileOBJ tile = Host.Place<TileOBJ>("Tile");
SignBoard sign = Host.Place<SignBoard>("SignBoard");
SpikeBoard spike = Host.PlaceSpikeBoard();
Console.WriteLine($"Board: placed {tile.gameObject.name} ({tile.GetType().Name}), {sign.gameObject.name} ({sign.GetType().Name}), {spike.gameObject.name}");

SoundManager sound = SoundManager.Instance;
sound.PlayBGM("title");
sound.PlaySFX("jump");
Console.WriteLine($"Sound: BGM title playing {sound.IsPlayBGM("title")}, SFX jump playing {sound.IsPlaySFX("jump")}, SFX nope playing {sound.IsPlaySFX("nope")}");
sound.SetSFXOnOff(false);
// PlayerPrefs.GetInt gives 0 for a key never saved, so a printed 0 can mean either off or unset.
Console.WriteLine($"Sound: effects off, saved SFX {PlayerPrefs.GetInt("SFX")}, saved BGM {PlayerPrefs.GetInt("BGM")}");

ScriptManager.LoadScript();
foreach (var output in ScriptManager.scriptContainer)
{
    Console.WriteLine($"Dialogue {output.Key}: en \"{output.Value[SystemLanguage.English]}\", kr \"{output.Value[SystemLanguage.Korean]}\"");
}

EpisodeData episode = new EpisodeData();
Console.WriteLine($"Episode: cleared {(bool)episode.bClear}, {episode.reward.Count} reward flags, {episode.mapData.Count} stages");

// Destroy turns the effect and collider off at once; the pieces only move when the clock is
// stepped below.
spike.Destroy();
Console.WriteLine($"Spike: effect active {spike.effect.activeSelf}, collider enabled {spike.obj.GetComponent<Collider2D>().enabled}");
// Two steps of 0.25 s reach the half second the break is tested over, so the second round prints
// the finished pieces.
for (int step = 1; step <= 2; step++)
{
    DOTween.Step(0.25f);
    for (int a = 0; a < spike.particle.childCount; a++)
    {
        Transform piece = spike.particle.GetChild(a);
        Console.WriteLine($"Spike at {step * 0.25f:0.00}s: piece {a} at {piece.localPosition}, z {piece.localEulerAngles.z:0.0}, alpha {piece.GetComponent<SpriteRenderer>().color.a:0.00}");
    }
}
// Only after the last step is the group expected to be inactive.
Console.WriteLine($"Spike: particle group active {spike.particle.gameObject.activeSelf}");
