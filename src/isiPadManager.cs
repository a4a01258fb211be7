/*
 * Keeps only the objects built for the current screen type: when _GameBuilder reports bigscreen,
 * objects with isForIpad stay and the others are destroyed, and the reverse otherwise.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/isiPadManager")]
public class isiPadManager : MonoBehaviour {
	#region PUBLIC VARIABLES ------------------------------------------

	public bool isForIpad = false;

	#endregion
	#region UNITY METHODS ---------------------------------------------

	/// <summary>
	/// Awake this instance.
	/// </summary>
	public void Awake() {
		// Needs _GameBuilder.instance to be set before this Awake runs.
		if (_GameBuilder.instance.bigscreen) {
			if (isForIpad) {
				//show
				this.gameObject.SetActive(true);
			} else {
				//hide
				this.gameObject.SetActive(false);
				Destroy(this.gameObject);
			}
		} else {
			if (isForIpad) {
				//hide
				Destroy(this.gameObject);
				this.gameObject.SetActive(false);
			} else {
				//show
				this.gameObject.SetActive(true);
			}
		}

	}

	#endregion

}
