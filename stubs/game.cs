// Stand-in for a game and for the lobby's installer (the real ones are not to be had here): it
// writes the arguments it was started with to args.txt beside itself. stubs/server.py builds it
// with Mono's mcs.
using System;
using System.IO;

class StandInGame
{
    static void Main(string[] args)
    {
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "args.txt"), string.Join(" ", args) + "\n");
    }
}
