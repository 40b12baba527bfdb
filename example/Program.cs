/*
 * Feeds stdin lines to Game.Run until input ends or the game quits.
 */
using System;
using UnityEngine;

Game.Load();
string line;
while (!Host.HasQuit && (line = Console.ReadLine()) != null)
{
    var output = Game.Run(line);
    if (output != "") Console.WriteLine(output.TrimEnd());
}
