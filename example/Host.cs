/*
 * Runs the plugin outside the game: sets the plugin folder from the first argument, then prints
 * the byte length of the song loaded into slot 0.
 */
#:project ../src/FaraonuTutankamon.csproj
#:property PublishAot=false
// Does the loader's part.
using BepInEx;
using UnityEngine;

Paths.PluginPath = args[0];
new BoomboxModifier().Awake();
var sounds = new AudioClip[1];
new ValuableBoombox { soundBoomboxMusic = new Sound { Sounds = sounds } }.Start();
// Prints an empty length when slot 0 stays null.
Console.WriteLine( "Sounds[0] bytes: " + sounds[0]?.Bytes.Length );
