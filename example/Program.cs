// The start: plays the game from a scene (MainMenu unless given) on a 1280 x 800 screen at 60
// frames a second, one command a line from standard input, until the input ends.
using System;

Player.Start(args.Length > 0 ? args[0] : "MainMenu");
for (string line; (line = Console.ReadLine()) != null;)
    Player.Command(line);
