using UnityEngine;

/// <summary>
/// Builds the battlefield prefabs that a scene would hold, one a level, into PrefabManager.
/// </summary>
public static class Battlefields
{
	public static void Fill(PrefabManager prefabs) {
	}
}
