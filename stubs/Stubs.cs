// Plain stand-ins for the engine, BepInEx and the game: only what the plugin calls.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin( string guid, string name, string version ) : Attribute;

    public static class Paths
    {
        public static string PluginPath;
    }

    public class ManualLogSource
    {
        public void LogInfo( object data ) => Console.WriteLine( data );
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
        protected ManualLogSource Logger = new ManualLogSource();
    }
}

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public void StartCoroutine( IEnumerator routine )
        {
            // Runs the coroutine to its end at once, unlike Unity, which resumes it over later
            // frames after each yield.
            while ( routine.MoveNext() )
            {
            }
        }
    }

    public static class Debug
    {
        public static void LogError( object message ) => Console.WriteLine( message );

        public static void LogWarning( object message ) => Console.WriteLine( message );
    }

    public class AudioClip
    {
        public byte[] Bytes;
    }

    public enum AudioType
    {
        MPEG
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest( string url ) : IDisposable
    {
        public enum Result
        {
            Success,
            ConnectionError
        }

        public Result result;
        public string error;
        public AudioClip clip;

        /// <summary>
        /// Reads the file at once and returns null, where Unity starts an asynchronous request and
        /// returns an operation to wait on.
        /// </summary>
        public object SendWebRequest()
        {
            try
            {
                clip = new AudioClip { Bytes = File.ReadAllBytes( url.Substring( "file://".Length ) ) };
            }
            catch ( Exception e )
            {
                result = Result.ConnectionError;
                error = e.Message;
            }
            return null;
        }

        public void Dispose()
        {
        }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip( string url, AudioType type ) => new UnityWebRequest( url );
    }

    public static class DownloadHandlerAudioClip
    {
        public static AudioClip GetContent( UnityWebRequest www ) => www.clip;
    }
}

public class ValuableBoombox : MonoBehaviour
{
    public Sound soundBoomboxMusic;

    public void Start()
    {
    }
}

public class Sound
{
    public AudioClip[] Sounds;
}
