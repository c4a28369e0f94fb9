// The menu scene, run from typed commands: wait SECONDS, tap, back, click MESSAGE [NUMBER]; one line of output each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// Load ends any earlier scene, sets the stub answers and activates the manager, so its Awake has
// run before the first command is read.
MainScenceManger menu = MenuScene.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
    // RemoveEmptyEntries drops repeated spaces, so a blank line gives no words and is skipped.
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0)
    {
        continue;
    }
    switch (word[0])
    {
        case "wait":
            // InvariantCulture makes "0.5" parse the same in any locale; Wait runs one frame per
            // 0.1 seconds, so "wait 1" gives 10 frames.
            MenuScene.Wait(float.Parse(word[1], CultureInfo.InvariantCulture));
            break;
        case "tap":
            MenuScene.Tap();
            break;
        case "back":
            MenuScene.Back();
            break;
        case "click":
            // A number, when given, is passed as the message's single argument; a method with no
            // parameters ignores it.
            menu.gameObject.SendMessage(word[1], word.Length > 2 ? int.Parse(word[2]) : null);
            break;
        default:
            Console.WriteLine("commands: wait SECONDS, tap, back, click MESSAGE [NUMBER]");
            // continue skips the status line, so an unknown command prints only the help.
            continue;
    }
    // One status line per command: the Messenger state, active objects' names, the cup digits,
    // host calls made by this command, and flags for menu music, a level load or Quit.
    Console.WriteLine(Messenger.GetCurrentState()
        + " | shown: " + string.Join(", ", Object.FindObjectsOfType<GameObject>().Select(g => g.name))
        + " | cups: " + menu.UIShowAllCpNumShow.shown.Trim()
        + " | host: " + string.Join(" ", AndroidJavaObject.calls)
        + (AudioController.sources[(int)AUDIO_NAME.Music_Menu].isPlaying ? " music" : "")
        + (Application.loadedLevel != null ? " LoadLevel(" + Application.loadedLevel + ")" : "")
        + (Application.quitted ? " Quit()" : ""));
    // Cleared so the next line lists only that command's calls.
    AndroidJavaObject.calls.Clear();
    // Either one ends the scene, so the loop stops reading commands.
    if (Application.quitted || Application.loadedLevel != null)
    {
        break;
    }
}
