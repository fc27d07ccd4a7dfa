// Starts the game: dotnet run --project Play [-- STATE], then one command a line on standard input.
using System;

var host = new Host();
host.Start(args.Length > 0 ? args[0] : "StartScene");
string line;
while (!host.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    try
    {
        host.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
