/*
 * Checks three game parts with no frame loop: how ScriptManager merges script lines into
 * per-language text for each Output, how SpikeBoard's break plays out under DOTween.Step, and what
 * a new EpisodeData holds. The script container, the tween list and the scene are static and
 * shared, so each test clears or builds what it reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void ScriptJoinsTheLinesOfOneOutputPerLanguage ()
    {
        // Clearing first keeps entries left by the example program or another test from mixing in.
        ScriptManager.scriptContainer.Clear();
        ScriptManager.LoadScript();

        Dictionary<SystemLanguage, string> intro = ScriptManager.scriptContainer["intro"];
        // Seven is the count of SystemLanguage members, so intro gets an entry for every language.
        Assert.Equal(7, intro.Count);
        // The lines of one Output are joined in file order as Character:text, separated by '|'.
        Assert.Equal("A:hi|B:yo", intro[SystemLanguage.English]);
        Assert.Equal("A:안녕|B:그래", intro[SystemLanguage.Korean]);
        Assert.Equal("A:привет|B:ага", intro[SystemLanguage.Russian]);

        // A later line of an Output may bring a language its first line lacked.
        string script = Path.Combine(AppContext.BaseDirectory, "Resources", "script.xml");
        // The shipped script is kept and written back in finally, so the replacement file never
        // outlives this load, even if LoadScript throws.
        string shipped = File.ReadAllText(script);
        try
        {
            File.WriteAllText(script, "<data><line Output=\"a\" Character=\"A\"><s_en>hi</s_en></line>"
                + "<line Output=\"a\" Character=\"B\"><s_en>yo</s_en><s_kr>그래</s_kr></line>"
                + "<line Output=\"b\" Character=\"C\"><s_en>bye</s_en></line></data>");
            ScriptManager.scriptContainer.Clear();
            ScriptManager.LoadScript();
        }
        finally
        {
            File.WriteAllText(script, shipped);
        }
        Assert.Equal("A:hi|B:yo", ScriptManager.scriptContainer["a"][SystemLanguage.English]);
        // Output a's first line had no s_kr, yet its Korean text still collects B's line alone.
        Assert.Equal("B:그래", ScriptManager.scriptContainer["a"][SystemLanguage.Korean]);
        Assert.Equal("C:bye", ScriptManager.scriptContainer["b"][SystemLanguage.English]);
    }

    [Fact]
    public void SpikeBoardBreaksApartOverHalfASecond ()
    {
        SpikeBoard board = Host.PlaceSpikeBoard();
        board.Destroy();
        Assert.False(board.effect.activeSelf || board.obj.GetComponent<Collider2D>().enabled);
        Assert.True(board.particle.gameObject.activeSelf);

        // A quarter second is half the break, so an alpha strictly between 0 and 1 shows the fade
        // is midway rather than jumped.
        DOTween.Step(0.25f);
        for (int a = 0; a < board.particle.childCount; a++)
            Assert.InRange(board.particle.GetChild(a).GetComponent<SpriteRenderer>().color.a, 0.01f, 0.99f);

        DOTween.Step(0.25f);
        Assert.False(board.particle.gameObject.activeSelf);
        for (int a = 0; a < board.particle.childCount; a++)
        {
            Transform piece = board.particle.GetChild(a);
            Assert.Equal(0f, piece.GetComponent<SpriteRenderer>().color.a);
            Assert.InRange(piece.localEulerAngles.z, -180f, 180f);
        }
        Vector3 first = board.particle.GetChild(0).localPosition;
        // The first piece started at (1, 2, 0); x within 1 to 4 with y equal to twice x means it
        // moved outward along its own direction.
        Assert.InRange(first.x, 1f, 4f);
        Assert.Equal(first.x * 2, first.y, 3);
        Assert.Equal(new Vector3(0, 0, 0), board.particle.GetChild(2).localPosition);
    }

    [Fact]
    public void NewEpisodeHoldsThreeRewardsAndTwentyFiveUnclearedStages ()
    {
        EpisodeData episode = new EpisodeData();
        Assert.False(episode.bClear);
        Assert.Equal(3, episode.reward.Count);
        Assert.Equal(25, episode.mapData.Count);

        episode.mapData[3].bClear = true;
        episode.mapData[3].score = 1200;
        episode.reward[1] = true;

        Assert.True(episode.mapData[3].bClear && episode.reward[1]);
        Assert.Equal(1200, (int)episode.mapData[3].score);
        // Every stage but index 3 is still uncleared with score 0, so the stages are separate
        // objects and not one shared entry.
        Assert.All(episode.mapData.FindAll(map => map != episode.mapData[3]), map => Assert.False(map.bClear || map.score != 0));
        Assert.False(episode.reward[0] || episode.reward[2] || episode.bClear);
    }
}
