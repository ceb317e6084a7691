// The start of the game on the stand-in engine: `dotnet run --project stubs/Player`, then one command a line
// on standard input (typed, or a file piped in). TOM_PREFS names the store's file.
using System;

namespace Player
{
	public static class Program
	{
		public static void Main()
		{
			var host = new Host();
			Console.Write(host.Report());
			string line;
			while (!host.Quit && (line = Console.ReadLine()) != null)
				Console.Write(host.Run(line));
		}
	}
}
