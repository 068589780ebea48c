// Does the engine's and the game's part for SteamPlatform, so that each job can be tried.
using System;
using System.IO;
using SoldeNix.PlatformServices.Steam;
using Steamworks;
using UnityEngine;

// Only the app ID and language are required; any further arguments are achievement IDs to look up.
if (args.Length < 2)
{
    Console.WriteLine("usage: APPID LANGUAGE ACHIEVEMENT_ID...");
    return 1;
}

// Seeds the in-memory Steam client before the platform reads it: the language from the arguments,
// plus three achievements where ACH_TRAVEL_FAR starts locked and the other two start unlocked.
SteamApps.GameLanguage = args[1];
foreach (string id in new[] { "ACH_WIN_ONE_GAME", "ACH_WIN_100_GAMES", "ACH_TRAVEL_FAR" })
{
    SteamUserStats.Achievements.Add(new Steamworks.Data.Achievement(id) { State = id != "ACH_TRAVEL_FAR" });
}

var platform = new SteamPlatform { SteamAppID = uint.Parse(args[0]) };
var routine = platform.Initialize();
// Initialize hands back an enumerator, and with no engine to step it, draining MoveNext runs the
// whole routine at once.
while (routine.MoveNext())
{
}
Console.WriteLine("status: " + platform.InitializationStatus);
// SendMessage finds the method named Update by reflection and calls it, as the engine would each
// frame.
platform.SendMessage("Update");
Console.WriteLine("language: " + platform.GetLanguage());

for (int i = 2; i < args.Length; i++)
{
    string answer = null;
    // The answer is printed right after the call, so it shows only what the callback set before
    // GetAchievement returned; the ?. keeps a null achievement from throwing.
    platform.GetAchievement(null, args[i], (result, achievement) =>
        answer = result + " " + ((Achievement)achievement)?.SteamworksAchievement.Identifier);
    Console.WriteLine(args[i] + ": " + answer);
}

platform.ResetAllAchievements();
foreach (var achievement in SteamUserStats.Achievements)
{
    Console.WriteLine(achievement.Identifier + " unlocked: " + achievement.State);
}

platform.OpenOrCreate(platform.Combine(Directory.GetCurrentDirectory(), "saves"),
    (result, storage) => Console.WriteLine("storage: " + result + " " + storage.Drive));

platform.Quit();
// OnApplicationQuit is sent after Quit, the way the engine sends it on exit.
platform.SendMessage("OnApplicationQuit");
Console.WriteLine("Steam valid: " + SteamClient.IsValid + ", quit asked: " + Application.QuitRequested);
return 0;
