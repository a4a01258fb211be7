using System.Collections.Generic;

/// <summary>
/// The texts shown to the player, by key.
/// </summary>
public static class LanguageManager {

	//----------------------------------------------------------------
	// PRIVATE VARIABLES -------------------------------------------
	//----------------------------------------------------------------
	private static Dictionary<string, string> texts = new Dictionary<string, string> {
		{ "connecting", "Connecting..." },
		{ "connected", "Connected" },
	};

	//----------------------------------------------------------------
	// CLASS METHODS ------------------------------------------
	//----------------------------------------------------------------
	public static string GetText(string key) {
		return texts [key];
	}
}
