using UnityEngine;
using Xunit;

// The engine stand-in is one world per process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example's scenes and commands, as a player would.</summary>
static class Play
{
	public static string Run(params string[] commands)
	{
		string screen = "";
		foreach (string command in commands)
			screen = Host.Run(command);
		return screen;
	}

	/// <summary>From a fresh install through the map screen and Loading into the level.</summary>
	public static PlayArea Level(int map, int level, string taxi = "0")
	{
		Host.Start();
		Run("set MyTaxi " + taxi, "set Map" + map + "UnlockLevel " + level, "set Map2UnlockLevelPrice 0", "load ChooseLevel");
		Run(map == 2 ? "RightClick" : "frames 1", "PlayClick", "frames 50");
		return Find<PlayArea>("MainCamera");
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static Level Spots { get { return Find<Level>("MainCamera"); } }

	/// <summary>Stops on the active spot facing yaw and waits for the passenger's walk.</summary>
	public static string Stop(float yaw, int frames = 240)
	{
		Run("drive spot " + yaw);
		return Run("frames " + frames);
	}
}
