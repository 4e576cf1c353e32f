/*
 * Parses a force level and a speed from the first two arguments, builds a Force and a Quality from
 * them, and prints the level and speed those objects report. It exits with 2 when an argument is
 * missing or not an integer, else 0.
 */
using System;
using VellaTro.Patmark.EmbossmentKit;

namespace EmbossmentKitExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out var level) || !int.TryParse(args[1], out var speed))
            {
                Console.Error.WriteLine("usage: EmbossmentKitExample <force level> <speed>");
                return 2;
            }
            var force = Force.Init(level);
            var quality = Quality.InitWithSpeed(speed);
            Console.WriteLine($"force level: {force.Level}");
            Console.WriteLine($"quality speed: {quality.Speed}");
            return 0;
        }
    }
}
