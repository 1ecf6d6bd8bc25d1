// The start: loads the menu, then reads one command a line until the input ends.
using System;
using UnityEngine;

PlayerLoop.buildScene = Scenes.Build;
Application.LoadLevel("Menu");
PlayerLoop.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
  if (line.Trim() == "") continue;
  if (Console.IsInputRedirected) Console.WriteLine("> " + line);
  try
  {
    Host.Run(line);
  }
  catch (Exception e)
  {
    Console.WriteLine("Error: " + e.GetBaseException().Message);
  }
}
