using UnityEngine;

/// <summary>
/// Game-wide settings and scene changes.
/// </summary>
public static class GameController {

	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	// Set by _GameBuilder from the flagged base URL.
	public static string baseUrl;

	//----------------------------------------------------------------
	// CLASS METHODS ------------------------------------------
	//----------------------------------------------------------------
	/// <summary>
	/// Loads the scene in place of the current one; objects kept by DontDestroyOnLoad stay.
	/// </summary>
	public static void LoadScene(string name) {
		Application.LoadLevel (name);
	}
}
