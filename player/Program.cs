// The player: the engine's part that a game build has and src lacks. Its argument picks the first scene.
using System;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.Error.WriteLine("usage: Player [video|web|userkey]");
            return 0;
        }
    }
}
