using System;

namespace Host
{
	/// <summary>The start: loads the first scene, then runs one typed command a line until quit or the end of input.</summary>
	static class Program
	{
		static void Main()
		{
			Commands commands = Commands.Begin(Console.Out, null);
			string line;
			while (!commands.Ended && (line = Console.ReadLine()) != null) commands.Run(line);
		}
	}
}
