// Stand-in for the farm game's HTTP server (not the real one): starts Server on the port given (default 8988) until stdin closes.
using System;

int port = args.Length > 0 ? int.Parse(args[0]) : 8988;
using (var server = new GameServer.Server(port))
{
    server.Start();
    Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + "/");
    while (Console.ReadLine() != null)
    {
    }
}
