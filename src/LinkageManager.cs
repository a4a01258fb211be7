/*
 * Publishes four weather materials through a static instance; WeatherOverlayController takes
 * weather0 to weather2 from it by weather type.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/LinkageManager")]
public class LinkageManager : MonoBehaviour {
	//----------------------------------------------------------------
	// CLASSES ------------------------------------------
	//----------------------------------------------------------------

	[System.Serializable]
	public class Textures {
		public Material weather0;
		public Material weather1;
		public Material weather2;
		public Material weather3;
	}


	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------

	public static LinkageManager instance;
	public Textures textures;
	public void Start() {
		// instance stays null until this Start runs, so components that read it in their own Start
		// depend on this one running first.
		instance = this;
	}
}
