using System;

/// <summary>
/// Starts the game on the stand-ins: loads the scene named on the command line (Menu when none),
/// then hands in one host event a line from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Load(args.Length > 0 ? args[0] : "Menu");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Host.Execute(line);
        }
    }
}
