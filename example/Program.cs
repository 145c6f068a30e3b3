// The engine's part: registers the game's scenes and prefabs, loads scene 0 (Boot) and reads one
// command a line from standard input until quit. The saved prefs go to the file given as the first
// argument, else to PlayerPrefs.txt.
using UnityEngine;

PlayerPrefs.Open(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
Scenes.Register();
Engine.Load("0");
string line;
while ((line = System.Console.ReadLine()) != null && Commands.Run(line)) { }
