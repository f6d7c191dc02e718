using System;

/// <summary>
/// The game's start on the engine stand-in: loads the menu, then plays one typed command a line.
/// The argument, if any, seeds Random.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Start(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Commands.Run(line);
            }
            catch (Exception exception)
            {
                Console.WriteLine("error: " + exception.Message);
            }
        }
    }
}
