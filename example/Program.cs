// The start: plays the game from a scene (MainMenu unless given) on a 1280 x 800 screen at 60
// frames a second, one command a line from standard input, until the input ends. A file, where
// given after the scene, keeps the saved values between runs.
using System;
using System.IO;

string save = args.Length > 1 ? args[1] : null;
Player.Start(args.Length > 0 ? args[0] : "MainMenu", () => { if (File.Exists(save)) Player.Load(save); });
for (string line; (line = Console.ReadLine()) != null;)
    Player.Command(line);
if (save != null) Player.Save(save);
