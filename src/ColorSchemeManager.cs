/*
 * Groups three button colors in one serializable class so they can be edited together in the
 * Inspector on a single component; the code here only stores them and has no behavior of its own.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/ColorSchemeManager")]
public class ColorSchemeManager : MonoBehaviour {

	//----------------------------------------------------------------
	// CLASSES ------------------------------------------
	//----------------------------------------------------------------
	[System.Serializable]
	public class Buttons {
		public Color normal;
		public Color normalOver;
		public Color normalPress;
	}


	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	public Buttons buttons;


}
