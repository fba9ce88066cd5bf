// Starts the game at the given build index (0, the main menu, by default), then plays the commands
// typed on standard input.
using System;

var host = new Host(args.Length > 0 ? int.Parse(args[0]) : 0);
host.PrintScreen();
string line;
while ((line = Console.ReadLine()) != null)
{
    host.Run(line);
}
