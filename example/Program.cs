using System;
using System.Globalization;
using UnityEngine;

// Plays the host's part for the game's scripts: starts in the menu, shows its first frame, then
// takes a player's input, one command a line, until the input ends or the game quits. The saved
// settings carry over between launches in playerprefs.txt in the working directory.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
PlayerPrefs.Open("playerprefs.txt");
Scenes.Load("Scene1");
Engine.Frame(Commands.FrameLength);
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
{
	Commands.Run(line);
}
PlayerPrefs.Save();
