/*
 * Replaces a boombox's music with an MP3 shipped in the plugin's folder. Awake applies the Harmony
 * patches in this assembly, which add a postfix to ValuableBoombox.Start. That postfix starts a
 * coroutine on the boombox that reads the file through UnityWebRequest and puts the clip in the
 * first sound slot. Each boombox loads its own copy of the file.
 */
using BepInEx;
using HarmonyLib;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

[BepInPlugin( "Faraonu.Tutankamon", "Faraonu - Tutankamon", "1.0.3" )]
public class BoomboxModifier : BaseUnityPlugin
{
    public void Awake()
    {
        new Harmony( "BoomboxModifier" ).PatchAll();
        Logger.LogInfo( "Faraonu - Tutankamon loaded and patched." );
    }
}

[HarmonyPatch( typeof( ValuableBoombox ) )]
[HarmonyPatch( "Start" )]
public class TutankamonPatch
{
    public static void Postfix( ValuableBoombox __instance )
    {
        // Running the coroutine on the boombox ties it to that object, so it stops if the boombox
        // is destroyed.
        __instance.StartCoroutine( LoadExternalAudioAndReplace( __instance ) );
    }

    private static IEnumerator LoadExternalAudioAndReplace( ValuableBoombox boombox )
    {
        string audioPath = Path.Combine(
            Paths.PluginPath,
            "Bravonix-Faraonu_Tutankamon",
            "Resources",
            "FaraonuTutankamonOficial.mp3"
        );

        if ( !File.Exists( audioPath ) )
        {
            Debug.LogError( "[FaraonuTutankamon] Audio file not found: " + audioPath );
            yield break;
        }

        string url = "file://" + audioPath;

        // The using block disposes the request on success and on every early exit.
        using ( UnityWebRequest www = UnityWebRequestMultimedia.GetAudioClip( url, AudioType.MPEG ) )
        {
            // Yielding lets the game keep running while the file is read.
            yield return www.SendWebRequest();

            if ( www.result != UnityWebRequest.Result.Success )
            {
                Debug.LogError( "[FaraonuTutankamon] Failed to load audio: " + www.error );
                yield break;
            }

            AudioClip downloadedClip = DownloadHandlerAudioClip.GetContent( www );

            Sound soundComponent = boombox.soundBoomboxMusic;
            // If the Sounds array is missing or empty, the boombox keeps its own music.
            if ( soundComponent == null || soundComponent.Sounds == null || soundComponent.Sounds.Length == 0 )
            {
                Debug.LogWarning( "[FaraonuTutankamon] Boombox sound component is missing." );
                yield break;
            }

            // Only the first clip is replaced, and the other entries stay as they were.
            soundComponent.Sounds[0] = downloadedClip;
        }
    }
}
