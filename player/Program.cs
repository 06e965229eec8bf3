// The start: plays the Unity player's part — boots the game, then reads one command a line from standard input.
using System;
using System.Text;

public static class Program
{
    public static int Main()
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        Console.InputEncoding = new UTF8Encoding(false);
        try { Commands.Boot(); }
        catch (Exception e)
        {
            Console.WriteLine("error: boot failed: " + (e.InnerException ?? e));
            return 1;
        }
        string line;
        while (!Commands.Finished && (line = Console.ReadLine()) != null) Commands.Run(line);
        Commands.Quit();   // end of input quits too
        return 0;
    }
}
