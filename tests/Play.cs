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
	public static string Level(int map, int level, params string[] before)
	{
		Host.Start();
		Run(before);
		Run("set Map" + map + "UnlockLevel " + level, "load ChooseLevel");
		if (map == 2)
			Run("set Map2UnlockLevelPrice 0", "RightClick");
		return Run("PlayClick", "frames 50");
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static PlayArea Area { get { return Find<PlayArea>("MainCamera"); } }
	public static Level Spots { get { return Find<Level>("MainCamera"); } }
	public static GameObject Taxi { get { return GameObject.FindGameObjectWithTag("PlayerCar"); } }

	/// <summary>Stops on the active spot facing yaw and waits for the passenger's walk.</summary>
	public static string Stop(float yaw, int frames = 240)
	{
		Run("drive spot " + yaw);
		return Run("frames " + frames);
	}

	/// <summary>Reaches every spot of the level, as the passengers' walks do, and waits for the pay.</summary>
	public static string Complete()
	{
		for (int i = Spots.LevelParkingPlace.Count; i > 0; i--)
			Spots.PlusCurrentPlace();
		return Run("frames 60");
	}
}
