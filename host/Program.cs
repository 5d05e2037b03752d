using System;

namespace Host
{
    /// <summary>
    /// Starts the game, then reads typed commands from standard input, one a line, until quit
    /// or the end of the input.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Game.Start();

            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                try
                {
                    if (!Commands.Run(line, Console.Out))
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    Console.Out.WriteLine("error: " + line + ": " + e.Message);
                }
            }
        }
    }
}
