using System;

public static class Program
{
	public static void Main()
	{
		Console.WriteLine("Play: the game's start (filled in later).");
	}
}
