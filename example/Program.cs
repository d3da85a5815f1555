// The start: plays Unity's part for the garage screen, reading one command a line from standard input.
using System;
using UnityEngine;

Scenes.Load("Garage");
PlayerLoop.Frame();
Console.WriteLine("garage started; commands: click|down|up|exit NAME, drag NAME DX DY, wait SECONDS, power N, show");
string line;
while ((line = Console.ReadLine()) != null && Host.Run(line, Console.Out))
{
}
