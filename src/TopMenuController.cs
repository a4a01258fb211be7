/*
 * Closes an open menu by fading its background, reversing the container's tween and then removing
 * the menu object.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/TopMenuController")]
public class TopMenuController : MonoBehaviour {

	//----------------------------------------------------------------
	// CLASSES ------------------------------------------
	//----------------------------------------------------------------
	[System.Serializable]
	public class Targets {
		public UIFader background;
		public PreTween menuContainer;

	}

	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------

	public Targets targets;


	//----------------------------------------------------------------
	// CLASS METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Close() {
		targets.background.Return (0.2f);
		targets.menuContainer.Reverse ();
		// The 0.2 second destroy delay equals the duration handed to the background fader, so the
		// object outlives that fade.
		DestroyObject (this.gameObject, 0.2f);
	}
}
