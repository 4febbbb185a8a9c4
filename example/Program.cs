// Plays Unity's part: starts the splash scene, then runs one command a line from standard input
// until the input ends or the game quits.
using System;
using UnityEngine;

Scenes.Open (0);
string line;
while (!Engine.HasQuit && (line = Console.ReadLine ()) != null)
	Commands.Run (line);
