using UnityEngine;

/// <summary>
/// Loads levels by name through the engine.
/// </summary>
public static class Loading {

	public static void LoadLevel(string levelName) {
		Application.LoadLevel (levelName);
	}
}
