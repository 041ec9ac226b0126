/*
 * Tests the plugin against the stubs. The static constructor sends console output to a buffer,
 * runs Awake once and keeps that log. Each test then starts a boombox in a new temporary plugin
 * folder and checks both the log and the sound array.
 */
using System;
using System.IO;
using BepInEx;
using UnityEngine;
using Xunit;

public class TutankamonPatchTests
{
    private static readonly StringWriter Log = new StringWriter();
    private static readonly string LoadLog;

    static TutankamonPatchTests()
    {
        Console.SetOut( Log );
        new BoomboxModifier().Awake();
        LoadLog = Log.ToString();
    }

    private static string Start( AudioClip[] sounds, bool withSong )
    {
        // Clears the buffer so each call returns only its own output; the load log was copied out
        // before any clearing.
        Log.GetStringBuilder().Clear();
        // A new temporary folder for each call, so a song written by one test is never seen by
        // another.
        Paths.PluginPath = Directory.CreateTempSubdirectory().FullName;
        if ( withSong )
        {
            string resources = Directory.CreateDirectory( Paths.PluginPath + "/Bravonix-Faraonu_Tutankamon/Resources" ).FullName;
            File.WriteAllBytes( resources + "/FaraonuTutankamonOficial.mp3", new byte[] { 1, 2, 3 } );
        }
        new ValuableBoombox { soundBoomboxMusic = new Sound { Sounds = sounds } }.Start();
        return Log.ToString();
    }

    [Fact]
    public void LoadPatchesAndSongFillsFirstSlotOnly()
    {
        var sounds = new[] { null, new AudioClip() };
        Start( sounds, true );
        Assert.Contains( "loaded and patched", LoadLog );
        Assert.Equal( new byte[] { 1, 2, 3 }, sounds[0].Bytes );
        // The second clip keeps its null bytes, since only slot 0 is replaced.
        Assert.Null( sounds[1].Bytes );
    }

    [Fact]
    public void FailuresAreLoggedAndChangeNothing()
    {
        var sounds = new AudioClip[1];
        Assert.Contains( "Audio file not found", Start( sounds, false ) );
        Assert.Null( sounds[0] );
        Assert.Contains( "sound component is missing", Start( new AudioClip[0], true ) );
    }
}
