// Stand-in for the Unity player: starts the game through ETHotfix.Init and reads one command a line
// from a file (first argument) or standard input.
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            PlayerHost host = new PlayerHost();
            host.Start(null);
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                Console.Write(host.Run(line));
            }
            return 0;
        }
    }
}
