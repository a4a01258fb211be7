/*
 * Keeps the most recently woken instance in a static field so other scripts can reach it, and
 * shows or hides its view object through visible, which reads and sets that object's own active
 * flag.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/DebugViewController")]
public class DebugViewController : MonoBehaviour {

	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	public static DebugViewController instance;
	/// <summary>
	/// Must be assigned before visible is read or set, since both dereference it.
	/// </summary>
	public GameObject view;

	/// <summary>
	/// Shows or hides the view object.
	/// </summary>
	public bool visible {
		get { return view.activeSelf; }
		set { view.SetActive (value); }
	}

	//----------------------------------------------------------------
	// UNITY METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Awake() {
		instance = this;
	}
}
