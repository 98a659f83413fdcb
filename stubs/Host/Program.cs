// Part of the host that stands in for the engine's player: the console entry point.
using System;

namespace Host
{
    public static class Program
    {
        /// <summary>Options: --save DIR, --seed N, --screen WxH, --remote FILE, --scene NAME. Commands come on stdin.</summary>
        public static int Main(string[] args)
        {
            Session session = new Session(Options.Parse(args), Console.Out);
            string line;
            while (!session.Quit && (line = Console.ReadLine()) != null) session.Execute(line);
            if (!session.Quit) session.Execute("quit");
            return 0;
        }
    }
}
