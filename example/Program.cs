// The example does Unity's part: it loads the Menu scene of the build list (Scenes.cs), then reads
// one command a line from standard input and runs the frames (Commands.cs), until EOF or Quit.
using System;
using UnityEngine;

Scenes.Use();
Player.Open(0);
string line;
while (!Player.quit && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    try
    {
        Commands.Run(line);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("commands: press NAME, slide NAME VALUE, click X Y, move X Y, wait SECONDS, seed N, show");
    }
}
