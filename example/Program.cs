using System;
using UnityEngine;

/// <summary>The start: `dotnet run --project example`, then one command a line (see README).</summary>
public static class Program
{
	public static void Main()
	{
		Console.Write(Host.Start());
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			Console.Write("$ " + line + "\n" + Host.Run(line));
	}
}
