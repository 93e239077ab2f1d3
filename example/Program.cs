// The start: builds the game's scenes, loads the main menu and plays typed commands until the end
// of input or Application.Quit().
using System;
using UnityEngine;

Host.Start();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    Host.Run(line);
}
