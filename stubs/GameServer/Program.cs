// Stand-in for the game server: the program, run as GameServer.exe <gamePort> <httpPort> [new character's level] [new character's guide].
using System;
using System.IO;
using System.Threading;

static class Program
{
    /// <summary>
    /// Serves until killed; the config host's files come from Data beside the program.
    /// </summary>
    static void Main(string[] args)
    {
        int gamePort = int.Parse(args[0]);
        int httpPort = int.Parse(args[1]);
        GameServer server = new GameServer(gamePort, httpPort, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"));
        if (args.Length > 2)
            server.NewCharacterLevel = short.Parse(args[2]);
        if (args.Length > 3)
            server.NewCharacterGuide = uint.Parse(args[3]);
        server.Start();
        Console.WriteLine("GameServer: game on 127.0.0.1:" + gamePort + ", config host on port " + httpPort + " (http_proxy=http://127.0.0.1:" + httpPort + ")");
        Thread.Sleep(Timeout.Infinite);
    }
}
