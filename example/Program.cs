using System;
using UnityEngine;

// Plays level 1 through the stand-in engine: Jessica rolls forward onto the cake and wins.
Host.Reset("level 1");
Level.Build(1, "level 2");
Input.Press("w");
for (int frame = 0; frame < 1000 && Application.loadedLevelName == "level 1"; frame++)
    Host.Frame();

Console.WriteLine("progress: " + PlayerPrefs.GetInt("progress", 1));
Console.WriteLine("win1: " + PlayerPrefs.GetInt("win1", 0));
Console.WriteLine("loaded: " + Application.loadedLevelName);
return Application.loadedLevelName == "level 1" ? 1 : 0;
