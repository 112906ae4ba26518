using UnityEngine;

// Level 1, the game: the main menu, the ring, the runs.
public static class Level1 {

	public static void Build()
	{
		new GameObject("GameCentral").AddComponent<GameMemory>();
	}
}
